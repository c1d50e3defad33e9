// Stand-in for SQL Server Compact's System.Data.SqlServerCe assembly: the version 009's DbAccessSqlCe loads by name.
using System.Reflection;

[assembly: AssemblyVersion("9.0.242.0")]
