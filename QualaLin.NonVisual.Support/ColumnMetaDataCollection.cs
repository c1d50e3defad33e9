using System;
using System.Collections.ObjectModel;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Passed to a conversion handler for one column value. The handler sets TargetValue and
	/// IsHandled; until then they are null and false.
	/// </summary>
	public class ConvertColumnMetaDataValueEventHandlerArgs : EventArgs
	{
		private int _columnMetaDataIndex;
		private Type _columnMetaDataType;
		private string _sourceValue;
		/// <summary>
		/// Null is reported separately from SourceValue, so a handler should check IsNull rather
		/// than testing the string.
		/// </summary>
		private bool _isNull;
		private object _targetValue;
		private bool _isHandled;

		public ConvertColumnMetaDataValueEventHandlerArgs(int aColumnMetaDataIndex, Type aColumnMetaDataType, string aSourceValue, bool aIsNull)
		{
			_columnMetaDataIndex = aColumnMetaDataIndex;
			_columnMetaDataType = aColumnMetaDataType;
			_sourceValue = aSourceValue;
			_isNull = aIsNull;
		}

		public int ColumnMetaDataIndex
		{
			get {return _columnMetaDataIndex;}
		}

		public Type ColumnMetaDataType
		{
			get {return _columnMetaDataType;}
		}

		public string SourceValue
		{
			get {return _sourceValue;}
		}

		public bool IsNull
		{
			get {return _isNull;}
		}

		public object TargetValue
		{
			get {return _targetValue;}
			set {_targetValue = value;}
		}

		public bool IsHandled
		{
			get {return _isHandled;}
			set {_isHandled = value;}
		}
	}

	///<summary>Class describes the metadata of a single column.</summary>
	public class ColumnMetaData
	{
		/// <summary>
		/// Marks a column with no source column to map from. It must stay equal to
		/// ColumnMetaDataCollection.VIRTUAL_COLUMN_INDEX, since the two-argument Add stores that
		/// constant.
		/// </summary>
		public const int VIRTUAL_COLUMN_INDEX = -1;
		
		public string Name;						// the name of the column for the metamodel or traversal.
		public Type Type;						// the CLR type of the column for the metamodel or traversal.
		public int MapToColumnIndex;			// used by the IDbAccessObject to map DbObject column being retrieved to the MetaDataModel or traversal column.

		public ColumnMetaData(string aColumnMetaDataName, Type aColumnMetaDataType, int aMapToColumnIndex)
		{
			Name = aColumnMetaDataName;
			Type = aColumnMetaDataType;
			MapToColumnIndex = aMapToColumnIndex;
		}
	}

	public class ColumnMetaDataCollection : Collection<ColumnMetaData>
	{
		internal const int VIRTUAL_COLUMN_INDEX = -1;
	
		public void Add(string aColumnMetaDataName, Type aColumnMataDataType, int aMapToColumnIndex)
		{
			Add(new ColumnMetaData(aColumnMetaDataName, aColumnMataDataType, aMapToColumnIndex));
		}

		/// <summary>
		/// Without an index the column is stored as virtual (-1), so no retrieved column maps to
		/// it.
		/// </summary>
		public void Add(string aColumnMetaDataName, Type aColumnMetaDataType)
		{
			Add(aColumnMetaDataName, aColumnMetaDataType, ColumnMetaDataCollection.VIRTUAL_COLUMN_INDEX);
		}
	}
}
