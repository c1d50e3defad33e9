/*
 * SQL entity that can only be loaded, not created: constructing it over an Added row throws
 * ApplicationException.
 */
using System;
using System.Data;

using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.BusinessObjects
{
	public class EntitySqlImmutable: EntitySql
	{
		protected EntitySqlImmutable(EntitySet aEntitySet, DataRow aDataRow): base(aEntitySet, aDataRow)
		{
			if (State == DataRowState.Added)
				throw new ApplicationException(string.Format("Cannot add new {0}.", TypeDescription));
		}
	}
}
