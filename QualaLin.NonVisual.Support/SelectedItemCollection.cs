using System;
using System.Collections;
using System.Collections.Specialized;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	///	Encapsulates a selected item collection
	/// </summary>
	public class SelectedItemCollection : CollectionBase, ICloneable
	{
		// position reserved for id and description
		const int RESERVED_POSITIONS_COUNT = 2;

		// For extended names, maps extended names to positions starting at 0
		private string _extendedItemNames;
		/// <summary>
		/// ListDictionary keeps its keys in insertion order, so ExtendedItemNames enumerates in the
		/// declared order.
		/// </summary>
		private IDictionary _extendedItemNameCollection = new ListDictionary();
	
		/// <summary>
		/// Constructs a new selected item collection instance.
		/// </summary>
		public SelectedItemCollection()
		{
		}

		/// <summary>
		/// Constructs a new selected item collection instance and specifies
		/// the extended names for it
		/// </summary>
		/// <param name="aExtendedNames">Must be a semicolon (;) delimited string
		/// containing the name of extended names</param>
		public SelectedItemCollection(string aExtendedNames)
		{
			_extendedItemNames = aExtendedNames;
			InitializeExtendedItemNames();
		}

		/// <summary>
		///	Retrievs a list of extended item names contained in this collection.
		/// </summary>
		public ICollection ExtendedItemNames
		{ get { return _extendedItemNameCollection.Keys; } }

		/// <summary>
		///	Retrieves the index of a particular extended item name
		/// </summary>
		/// <param name="aName">Name of the extended item</param>
		/// <returns>Zero based index of the specified exteded item name</returns>
		public int GetExtendedItemNameIndex(string aName)
		{
			// A collection built with no extended names cannot resolve any extended name.
			if(_extendedItemNames == null)
				throw new ApplicationException("No Extended Names defined.");

			// Adds 2 so that extended names follow the Id and Description slots. For "a;b", "b"
			// maps to 1 + 2 = 3.
			return ((int)_extendedItemNameCollection[aName]) + RESERVED_POSITIONS_COUNT;
		}

		/// <summary>
		/// Retrieves a SelectedItem object based on its position in this
		/// collection.
		/// </summary>
		public SelectedItem this[int aIndex]
		{
			get { return (SelectedItem)List[aIndex]; }
			set { List[aIndex] = value; }
		}

		/// <summary>
		///	Adds a new SelectedItem to this collection.
		/// </summary>
		/// <param name="aItem">SelectedItem</param>
		/// <returns></returns>
		public int Add(SelectedItem aItem)
		{
			return DoAdd(aItem);
		}

		/// <summary>
		///	Adds a new SelectedItem to this collection.
		/// </summary>
		/// <param name="aId"></param>
		/// <returns></returns>
		public int Add(object aId)
		{
			return DoAdd(new SelectedItem(this, aId, null));
		}

		/// <summary>
		///	Adds a new SelectedItem to this collection.
		/// </summary>
		/// <param name="aId"></param>
		/// <param name="aDescription"></param>
		/// <returns></returns>
		public int Add(object aId, object aDescription)
		{
			return DoAdd(new SelectedItem(this, aId, aDescription));
		}

		/// <summary>
		///	Adds an array of SelectedItems.  Typically used to initialize a
		/// collection
		/// </summary>
		/// <param name="aIds"></param>
		public void Add(object[] aIds)
		{
			foreach (object vId in aIds)
				DoAdd(new SelectedItem(this, vId, null));
		}

		/// <summary>
		/// Returns true if the item is already in the list; false otherwise
		/// </summary>
		/// <param name="aId"></param>
		/// <returns></returns>
		public bool Contains(object aId)
		{
			foreach (SelectedItem vItem in List)
				if (object.Equals(vItem.Id, aId))
					return true;

			return false;
		}

		private  int DoAdd(SelectedItem aItem)
		{
			lock (List.SyncRoot)
			{
				// The lock covers only this add; reads and enumeration take no lock.
				return List.Add(aItem);
			}
		}

		private void InitializeExtendedItemNames()
		{
			if(_extendedItemNames != null)
			{
				// A duplicate name throws on Add, and an empty segment such as one from a trailing
				// ';' becomes an empty-string key.
				string[] vExtNames = _extendedItemNames.Split(';');

				int vPos = 0;

				foreach (string vExtName in vExtNames)
					_extendedItemNameCollection.Add(vExtName, vPos++);	
			}
		}

		/// <summary>
		/// Creates a duplicate of this collection.
		/// Typically used by the application send a full copy of this object
		/// </summary>
		/// <returns>a duplicate entity of this collection</returns>
		public object Clone()
		{
			// The clone gets the same extended names, so the slot positions match the source.
			SelectedItemCollection vClone = new SelectedItemCollection(_extendedItemNames);

			foreach (SelectedItem vItem in this)
			{
				SelectedItem vNewItem = vClone[vClone.Add(
					new SelectedItem(vClone, 
					vItem.Id, 
					vItem.Description))
					];

				// Extended values are copied by reference; only the item list and the slots are
				// new.
				foreach (string vExtendedName in vClone.ExtendedItemNames)
					vNewItem[vExtendedName] = vItem[vExtendedName];
			}

			return vClone;
		}

		/// <summary>
		///	Copy all ids and descriptions from one collection to another
		/// </summary>
		/// <param name="aFromCollection"></param>
		/// <param name="aToCollection"></param>
		public static void CopyIdsAndDescriptions(SelectedItemCollection aFromCollection,
			SelectedItemCollection aToCollection)
		{
			// Extended values are not copied, and the items take the slot layout of the target
			// collection.
			foreach (SelectedItem vItem in aFromCollection)
				aToCollection.Add(
					new SelectedItem(aToCollection, 
					vItem.Id, 
					vItem.Description));
		}

		/// <summary>
		/// Converts all of the ids to a normal .NET String array
		/// </summary>
		/// <returns></returns>
		public string[] ConvertIdsToStringArray()
		{
			ArrayList vIdList = new ArrayList();

			foreach (SelectedItem vItem in List)
				vIdList.Add(vItem.Id.ToString());

			return (string[])vIdList.ToArray(typeof(string));
		}

		/// <summary>
		/// Converts the values of the specified extended member to a
		/// normal .NET String array.
		/// </summary>
		/// <param name="aExtendedMember"></param>
		/// <returns></returns>
		public string[] ConvertExtendedItemsToStringArray(string aExtendedMember)
		{
			ArrayList vIdList = new ArrayList();

			foreach (SelectedItem vItem in List)
				vIdList.Add(Convert.ToString(vItem[aExtendedMember]));

			return (string[])vIdList.ToArray(typeof(string));
		}
	}
}
