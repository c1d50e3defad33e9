/*
 * Event data that carries a just-inserted row and an untyped entity set, both fixed by the
 * constructor and read-only afterwards.
 */
using System;
using System.Data;

namespace QualaLin.NonVisual.Support
{
	public class UpdateIdentityFieldsOfInsertedRowDelegateArgs : EventArgs
	{
		private	DataRow							_insertedRow;
		private	object							_entitySet;

		public DataRow							InsertedRow { get { return _insertedRow; } }
		public object								EntitySet { get { return _entitySet; } }

		public UpdateIdentityFieldsOfInsertedRowDelegateArgs(DataRow aInsertedRow, object aEntitySet)
		{
			_insertedRow = aInsertedRow;
			_entitySet = aEntitySet;
		}
	}
}
