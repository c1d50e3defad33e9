using System.Collections;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	///	Encapsulates a key value pair in a strong typed SelectedItem class
	/// </summary>
	public class SelectedItem
	{
		private SelectedItemCollection _parent;
		private ArrayList _items = new ArrayList();

		/// <summary>
		///	Constructs this object for a particular parent item and assigns the
		/// specified id and description for the new object.
		/// </summary>
		/// <param name="aParent"></param>
		/// <param name="aId"></param>
		/// <param name="aDescription"></param>
		public SelectedItem(SelectedItemCollection aParent, object aId, object aDescription)
		{
			// Slots 0 and 1 hold Id and Description; extended values start at index 2, matching
			// RESERVED_POSITIONS_COUNT in the collection.
			_items.Add(null);
			_items.Add(null);

			// The item gets one slot per extended name the parent had at construction.
			if (aParent.ExtendedItemNames.Count > 0)
				_items.AddRange(new object[aParent.ExtendedItemNames.Count]);
			Id = aId;
			Description = aDescription;
			// The parent is stored last; the extended-name indexer resolves positions through it.
			_parent = aParent;
		}

		/// <summary>
		/// Id part of this Item
		/// </summary>
		public object Id
		{
			get { return _items[0]; }
			set { _items[0] = value; }
		}

		/// <summary>
		/// Description part of this Item
		/// </summary>
		public object Description
		{
			get { return _items[1]; }
			set { _items[1] = value; }
		}

		/// <summary>
		/// Retrieves the value of the specified extended name for this item.
		/// </summary>
		/// <param name="aExtendedItemName">The name of the extended item</param>
		/// <returns></returns>
		public object this [string aExtendedItemName]
		{
			get { return _items[GetExtendedItemNameIndex(aExtendedItemName)]; }
			set { _items[GetExtendedItemNameIndex(aExtendedItemName)] = value; }
		}

		private int GetExtendedItemNameIndex(string aName)
		{
			// A name the parent does not know makes the parent's unboxing cast fail.
			return _parent.GetExtendedItemNameIndex(aName);
		}
	}
}
