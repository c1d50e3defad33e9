/*
 * Typed DataParameter list over CollectionBase; reads cast each stored item, and appends lock the
 * list's SyncRoot.
 */
using System.Collections;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace QualaLin.NonVisual.Support
{
	/// <summary>Encapsulates a collection of DataParameter objects.</summary>
	public class DataParameterCollection : CollectionBase
	{
		public DataParameter this[int aIndex]
		{
			get { return (DataParameter) List[aIndex];	}
			set { List[aIndex] = value;	}
		}

		public int Add(DataParameter aDataParameter)
		{
			lock(List.SyncRoot)
			{
				return List.Add(aDataParameter);
			}			
		}

		/// <summary>
		/// The whole array is appended under one lock, so other Add calls locking the same root
		/// cannot interleave with it.
		/// </summary>
		public void AddRange(DataParameter[] aDataParameters)
		{
			lock(List.SyncRoot)
			{
				for (int lCount = 0; lCount < aDataParameters.Length; lCount++)
					List.Add(aDataParameters[lCount]);
			}			
		}
	}
}
