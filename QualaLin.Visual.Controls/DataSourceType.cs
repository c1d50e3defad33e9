/*
 * Three kinds of data source: entity set, data table, or object.
 */
using System;
namespace QualaLin.Visual.Controls
{
    public enum DataSourceType
    {
        EntitySet,
        DataTable,
        Object
    }
}
