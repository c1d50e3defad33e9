/*
 * Serializable typed list of BusinessObjectError. Add and AddRange lock the list's SyncRoot, so a
 * range is added as one unit, while the indexer takes no lock.
 */
using System;
using System.Collections;

namespace QualaLin.NonVisual.Data.BusinessObjects
{
	[Serializable]
	public class ErrorCollection: CollectionBase
	{
		public BusinessObjectError this[int aIndex]
		{
			get { return (BusinessObjectError)List[aIndex]; }
			set { List[aIndex] = value; }
		}

		public int Add(BusinessObjectError aItem)
		{
			lock (List.SyncRoot)
				return List.Add(aItem);
		}

		public void AddRange(BusinessObjectError[] aItems)
		{		
			lock (List.SyncRoot)
				for (int vIndex = 0; vIndex < aItems.Length; vIndex++)
					List.Add(aItems[vIndex]);
		}
	}
}
