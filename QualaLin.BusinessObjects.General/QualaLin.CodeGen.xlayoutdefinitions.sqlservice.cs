/*
 * Defines the data-access pieces for layouts, Excel imports, source-data rows and metadata
 * databases, plus the enums they use. The manager classes pick their service through
 * EntityServiceType and pass each query straight to that service. The set and entity classes fill
 * new rows with placeholder defaults before returning them. Entity properties read and write named
 * columns of the row passed to the constructor.
 */
namespace QualaLin.BusinessObjects.General
{
	/// <summary>
	/// Service for the "_LayoutQuery" table that hands back its results as LayoutQuerySet.
	/// </summary>
	public class LayoutQueryService : QualaLin.NonVisual.Data.BusinessObjects.EntityServiceSql
	{
		public LayoutQueryService(QualaLin.NonVisual.Data.BusinessObjects.EntityManager aEntityManager) : base(aEntityManager) {}
		public override System.Type EntitySetType { get { return typeof(QualaLin.BusinessObjects.General.LayoutQuerySet); } }

		public override string ServiceTableName { get { return "_LayoutQuery"; } }
		/// <summary>
		/// The parameterless GetAll forwards to the base overload with the "Name" column, so every
		/// caller of GetAll() gets that column's behaviour.
		/// </summary>
		public override QualaLin.NonVisual.Data.BusinessObjects.EntitySet GetAll()
		{
			return GetAll( "Name" );
		}
	}
}
namespace QualaLin.BusinessObjects.General
{
    public class LayoutBindingSet : QualaLin.NonVisual.Data.BusinessObjects.EntitySet
    {
        //
        // constructors
        //
        public LayoutBindingSet() : base() { }

        //
        // overrides
        //
        public override System.Type EntityType { get { return typeof(QualaLin.BusinessObjects.General.LayoutBinding); } }

        //
        // public methods
        //
        public QualaLin.NonVisual.Data.BusinessObjects.Entity AddNew( string aApplicationName )
        {
            // get basic new object from storage engine...
            //
            LayoutBinding lLayoutBinding = (LayoutBinding)base.AddNew();

            // ...adjust for this type of object
            //
            lLayoutBinding.ApplicationName    = aApplicationName;
            lLayoutBinding.Name               = "<Name>";
            lLayoutBinding.Description        = "<Description>";
            // Stamped with local time from DateTime.Now, not UTC.
            lLayoutBinding.LastUpdated        = System.DateTime.Now;
            lLayoutBinding.LastUpdatedBy      = QualaLin.NonVisual.Support.AppController.UserName;

            // now return "new" object
            //
            return lLayoutBinding;
        }
    }
}
namespace QualaLin.BusinessObjects.General
{
	public class ExcelImportManager : QualaLin.NonVisual.Data.BusinessObjects.EntityManager
	{
		// overrides
		protected override System.Type EntityServiceType { get { return typeof(QualaLin.BusinessObjects.General.ExcelImportService); } }

		public ExcelImportManager(QualaLin.NonVisual.Data.BusinessObjects.EntitySession aEntitySession) : base(aEntitySession) {}

		/// <summary>
		/// Ends with "Data Source=" so the file name can be appended directly. By default the first
		/// row is read as data (HDR=NO) and the connection is read-only; IMEX=1 makes Jet read
		/// mixed-type columns as text.
		/// </summary>
		public static string DefaultPartialConnectionString
		{
			get { return @"Provider=Microsoft.Jet.OLEDB.4.0;Extended Properties=""Excel 8.0;HDR=NO;IMEX=1"";Mode=Read;Data Source="; }
		}

		/// <summary>
		/// Example: ("a.xls", true, false) turns HDR=NO into HDR=YES, keeps Mode=Read, and appends
		/// "a.xls" after "Data Source=". The file name is appended exactly as passed, and a null
		/// name leaves the string ending in "Data Source=".
		/// </summary>
		public static string GetConnectionString(string aExcelFileName, bool aIsIncludeHeaderRow, bool aIsWritable)
		{
			// set headers appropriately
			string lConectionStringPartial = aIsIncludeHeaderRow ? DefaultPartialConnectionString.Replace("HDR=NO", "HDR=YES")
																 : DefaultPartialConnectionString;
			// set security appropriately
			lConectionStringPartial = aIsWritable ? lConectionStringPartial.Replace("Mode=Read", "Mode=Read|Write") : lConectionStringPartial;

			// now add datasource
			return lConectionStringPartial + aExcelFileName;
		}

		/// <summary>
		/// All three queries cast EntityService to ExcelImportService, which only works when the
		/// service is of the type named in EntityServiceType; otherwise the cast throws
		/// InvalidCastException.
		/// </summary>
		public QualaLin.NonVisual.Data.BusinessObjects.EntitySet GetAllInNamedRange(string aNamedRange)
		{
			return ((ExcelImportService) EntityService).GetAllInNamedRange(aNamedRange);
		}
		public QualaLin.NonVisual.Data.BusinessObjects.EntitySet GetAllInDataSheet(string aDataSheet)
		{
			return ((ExcelImportService) EntityService).GetAllInDataSheet(aDataSheet);
		}
		/// <summary>
		/// The range is given by its top-left and bottom-right cells inside the named sheet.
		/// </summary>
		public QualaLin.NonVisual.Data.BusinessObjects.EntitySet GetAllInDataSheetRange(string aDataSheet, string aRangeTopLeftCell, string aRangeBottomRightCell)
		{
			return ((ExcelImportService) EntityService).GetAllInDataSheetRange(aDataSheet, aRangeTopLeftCell, aRangeBottomRightCell);
		}
	}
}
namespace QualaLin.BusinessObjects.General
{
	public class SourceDataTableRowManager : QualaLin.NonVisual.Data.BusinessObjects.EntityManager
	{
		// overrides
		protected override System.Type EntityServiceType { get { return typeof(QualaLin.BusinessObjects.General.SourceDataTableRowService); } }

		public SourceDataTableRowManager(QualaLin.NonVisual.Data.BusinessObjects.EntitySession aEntitySession) : base(aEntitySession) {}

		/// <summary>Retrieves a SourceDataTableRow object using its unique index.</summary>
		/// <param name="aSourceDataTableId">Id of containing SourceDataTable.</param>
		/// <param name="aUniqueKeyFieldValues">String array of unique key field values.</param>
		/// <returns>SourceDataTableRow object having unique key values or null if not found.</returns>
		public SourceDataTableRow GetByUniqueIndex(int aSourceDataTableId, string[] aUniqueKeyFieldValues)
		{
			return ((SourceDataTableRowService) EntityService).GetByUniqueIndex(aSourceDataTableId, aUniqueKeyFieldValues);
		}
		/// <summary>
		/// Same lookup as the array overload, but the unique key values come as one tab-delimited
		/// string.
		/// </summary>
		public SourceDataTableRow GetByUniqueIndex(int aSourceDataTableId, string aUniqueKeyFieldValuesTabDelimited)
		{
			return ((SourceDataTableRowService) EntityService).GetByUniqueIndex(aSourceDataTableId, aUniqueKeyFieldValuesTabDelimited);
		}

		/// <summary>
		/// Creates a short-lived manager on the given session and returns the DataTable behind
		/// GetAll, so the result holds every row, unfiltered.
		/// </summary>
		public static System.Data.DataTable SourceDataTableRowTable(QualaLin.NonVisual.Data.BusinessObjects.EntitySession aEntitySession)
		{
			SourceDataTableRowManager lSourceDataTableRowManager = new SourceDataTableRowManager(aEntitySession);
			return lSourceDataTableRowManager.GetAll().DataTable;
		}
	}
}
namespace QualaLin.BusinessObjects.General
{
	public class MetadataDatabase : QualaLin.NonVisual.Data.BusinessObjects.EntityMonitored
	{
		public MetadataDatabase(QualaLin.NonVisual.Data.BusinessObjects.EntitySet aEntitySet, System.Data.DataRow aDataRow) : base(aEntitySet, aDataRow)
		{
			// Only newly added rows get the placeholder name, which fills the required Name field
			// at once; rows loaded from storage keep their stored value.
			if ( State == System.Data.DataRowState.Added)
				Name = "<Metadata Database Name>";
		}

		[QualaLin.NonVisual.Data.BusinessObjects.RequiredField()]
		public string Name
		{
			// Direct casts of the column value, so a value of another type in the row throws
			// InvalidCastException.
			get { return (string) this["Name"]; }
			set { this["Name"] = value; }
		}
		public int ServerId
		{
			get { return (int) this["ServerId"]; }
			set { this["ServerId"] = value; }
		}

		[QualaLin.NonVisual.Data.BusinessObjects.ChildSet()]
		public MetadataTableSet Tables
		{
			// The child set is loaded through MetadataTableManager under the key "Tables" the
			// first time this property is read.
			get { return (MetadataTableSet) LazyLoadChildSet("Tables", typeof(MetadataTableManager)); }
		}
	}
}
namespace QualaLin.BusinessObjects.General
{
	/// <summary>
	/// The Description attributes hold the display text for each value; both supplier enums use 0
	/// for values supplied by the layout binding and 1 for values supplied by the developer.
	/// </summary>
	public enum PresentationSupplierEnum	{	[System.ComponentModel.Description("Supplied by Layout Binding")]
													Binding = 0,
												[System.ComponentModel.Description("Supplied by Developer")]
													Custom = 1	}
	public enum DataSupplierEnum	{	[System.ComponentModel.Description("Supplied by Layout Binding")]
												Binding = 0,
											[System.ComponentModel.Description("Supplied by Developer")]
												Custom = 1	}
	public enum DocumentStorageEntryType	{	File = 0,
													Shortcut = 1,
													UrlLink = 2	}
	public enum DocumentsStorageLocationEnum	{	[System.ComponentModel.Description("Application Documents")]
															ApplicationDocuments = 0	}
	public enum LayoutCategoryEnum	{	Grid = 0,
											Report = 1,
											Favorites = 2	}
	/// <summary>
	/// Each value's TestTypeDefinition gives an assembly file and a type name inside it. Its
	/// boolean is true on the three aggregator values and false on the two single tests.
	/// </summary>
	public enum MetricTestTypeEnum	{	[TestTypeDefinition(false, "QualaLin.NonVisual.Data.Utils.dll", 
														"QualaLin.NonVisual.Data.Utils.EnumMetricTest")]
													[System.ComponentModel.Description("Enum synchronization test")]
													EnumMetricTest = 0,
												/// <summary>
												/// EnumMetricTestAggregator is the only value that
												/// also carries Test(true).
												/// </summary>
												[TestTypeDefinition(true, "QualaLin.NonVisual.Data.Utils.dll", 
														"QualaLin.NonVisual.Data.Utils.EnumMetricTestAggregator")]
													[System.ComponentModel.Description("Enum synchronization tests")]
													[Test(true)]
													EnumMetricTestAggregator = 1,
												/// <summary>
												/// SystemTestAggregator and
												/// DealInsightReportAggregator name the same
												/// MetricTestAggregator type and differ only in their
												/// description.
												/// </summary>
												[TestTypeDefinition(true, "QualaLin.NonVisual.Data.Utils.dll", 
														"QualaLin.NonVisual.Data.Utils.MetricTestAggregator")]
													[System.ComponentModel.Description("System tests")]
													SystemTestAggregator = 2,
												/// <summary>
												/// The only value whose type lives in a plugin
												/// assembly rather than the shared utilities
												/// assembly.
												/// </summary>
												[System.ComponentModel.Description("Deal Insight report test")]
													[TestTypeDefinition(false, "ZenreVio.Plugins.DealInsight.Reporting.dll", 
														"ZenreVio.Plugins.DealInsight.Reporting.DealInsightReportMetricTest")]
													DealInsightReport = 3,
												[System.ComponentModel.Description("Deal Insight report tests")]
													[TestTypeDefinition(true, "QualaLin.NonVisual.Data.Utils.dll", 
														"QualaLin.NonVisual.Data.Utils.MetricTestAggregator")]
													DealInsightReportAggregator = 4	}
}
