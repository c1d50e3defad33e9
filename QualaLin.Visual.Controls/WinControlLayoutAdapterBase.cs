/*
 * Binds a Windows Forms control, held as the adaptee, to data and to a layout stored in a
 * database, leaving the control-specific work to subclasses through three abstract members and
 * many empty virtual hooks. Initialize stores the host, session and binding context, checks its
 * preconditions and runs DoInitialize, which inside one BeginUpdate/EndUpdate cycle may load and
 * apply the stored layout and then call RefreshData. RefreshData fetches rows from the layout's
 * query, a BusinessObjectIntegrator or the GetData event, and then binds them to the control. Row
 * focus changes coming from the table's currency manager pass through a suspend counter and an
 * optional restartable timer before RaiseFocusedRowChangedEvent is called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing.Design;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;

using QualaLin.BusinessObjects.General;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;
using QualaLin.Visual.Core;
using QualaLin.NonVisual.Data.Utils;

namespace QualaLin.Visual.Controls {
	/// <summary>
	/// Keeps the adapter off the toolbox and the design surface; a subclass must implement
	/// AdapteeDataSource, AdapteeLayoutXml and RaiseFocusedRowChangedEvent to connect it to a
	/// concrete control.
	/// </summary>
	[DesignTimeVisible(false), ToolboxItem(false)]
	public abstract class WinControlLayoutAdapterBase : Component {
		/// <summary>
		/// Owns the integrator and the lazily created timer, so disposing it in Dispose disposes
		/// both.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Selects how DataSourceAsDataTable and BindDataSourceWithAdaptee cast _dataSource, so it
		/// must always match the object actually stored there.
		/// </summary>
		private DataSourceType _dataSourceType = DataSourceType.EntitySet;
		private EntitySession _entitySession;
		private object _dataSource;
		/// <summary>
		/// Nesting depth of BeginUpdate/EndUpdate; Initialize throws while it is non-zero.
		/// </summary>
		private int _updateCounter;
		private bool _isInitialized;
		private string _searchField;
		private string _searchText;
		private bool _isSearchCaseSensitive;
		private bool _isSearchExactMatch;
		private bool _isLoadDataOnInitialize = true;
		/// <summary>
		/// Set by the connection-string overload of Initialize, which builds the session itself;
		/// Dispose disposes the session only when this is true.
		/// </summary>
		private bool _isSessionShouldBeDisposed;
		private bool _isUseBusinessObjectIntegrator;
		private BindingContext _bindingContext;
		private BusinessObjectIntegrator _businessObjectIntegrator;
		private SecurityAttributeEnum _securityAttribute;
		private PrintInfo _printInfo;
		private bool _isAutoExpandAllGroups;
		private FocusedRowChangedRaiseEventAction _focusedRowChangedRaiseEventAction = FocusedRowChangedRaiseEventAction.RaiseAlways;
		/// <summary>
		/// Delay used when focus-change events are sent through the timer rather than raised at
		/// once.
		/// </summary>
		private int _focusedRowChangedElapsedTimeMilliseconds = 100;
		/// <summary>
		/// Together with _presentationSupplier this decides IsBindingUsed, which turns on the
		/// database layout load and the layout name check.
		/// </summary>
		protected DataSupplierEnum _dataSupplier = DataSupplierEnum.Custom;
		protected PresentationSupplierEnum _presentationSupplier = PresentationSupplierEnum.Binding;
		private GetDataEventHandler _getData;
		private NoEventArgsEventHandler _afterRefreshData;
		/// <summary>
		/// Depth of SuspendFocusedRowChangeEvent calls; while above zero, focus changes are only
		/// recorded.
		/// </summary>
		private int _suspendFocusedRowChangeEventCounter;

		protected IAppHost _appHost;
		protected Control _adaptee;
		protected ContextMenu _mnuContext;
		private LayoutDefinitionManager _layoutDefinitionManager;
		/// <summary>
		/// The presentation name LoadLayoutPresentationFromDB falls back to when the requested view
		/// yields no XML.
		/// </summary>
		private string _layoutPresentationView = "<Default>";
		protected LayoutDefinition _layoutDefinition;
		protected string _layoutDefinitionName;
		/// <summary>
		/// Stays empty when no presentation was found, in which case ApplyLayout leaves the
		/// control's layout untouched.
		/// </summary>
		private string _layoutXml = string.Empty;
		protected LayoutQueryParameterCollection _layoutQueryParameters;
		internal DataTable _customFields;
		/// <summary>
		/// Last position seen by DoFocusedRowChanged; it becomes the previous position of the next
		/// raised event.
		/// </summary>
		private int _previousPosition;
		/// <summary>
		/// Copies of the positions, taken when the timer is restarted and read in timer_Tick.
		/// </summary>
		private int _previousPositionUsedByTimer;
		private int _positionUsedByTimer;
		/// <summary>
		/// Created on first use through the Timer property.
		/// </summary>
		private Timer _timer;

		/// <summary>
		/// BindDataSourceWithAdaptee sets this to null and then to the loaded table or object, so a
		/// subclass must accept null.
		/// </summary>
		[Browsable(false), DefaultValue(null), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public abstract object AdapteeDataSource { get; set; }

		/// <summary>
		/// Written by ApplyLayout with stored XML and read back by SaveLayoutSettings to persist
		/// the control's current layout.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)] 
		public abstract string AdapteeLayoutXml { get;  set; }

		/// <summary>
		/// Called either at once from DoRaiseFocusedRowChangedEvent or later from timer_Tick,
		/// depending on FocusedRowChangedRaiseEventAction.
		/// </summary>
		protected abstract void RaiseFocusedRowChangedEvent(int aPreviousPosition, int aPosition);

		public WinControlLayoutAdapterBase(System.ComponentModel.IContainer container) {
			// Registers the adapter with the designer's container, so that container disposes it.
			container.Add(this);
			InitializeComponent();
		}

		public WinControlLayoutAdapterBase() {
			InitializeComponent();
		}

		/// <summary>
		/// Both constructors run this, so the query parameters, print info and integrator exist
		/// before any property is read; the integrator is created inside components and is disposed
		/// with it.
		/// </summary>
		private void InitializeComponent() {
			_layoutQueryParameters = new LayoutQueryParameterCollection();
			components = new System.ComponentModel.Container();
			_businessObjectIntegrator = new BusinessObjectIntegrator(components);
			_printInfo = new PrintInfo();
		}

		/// <summary>
		/// Disposing components also disposes the integrator and timer; ClearDependentComponents
		/// then drops the event delegates and the integrator reference.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) 
					components.Dispose();
				if(_isSessionShouldBeDisposed && _entitySession != null) 
					_entitySession.Dispose();
  
				ClearDependentComponents();
			}
			base.Dispose( disposing );
		}

		#region Layout Definition and Presentation 

		[Browsable(false)]
		public LayoutPresentation CurrentLayoutPresentation {
			// Null until a layout definition has been loaded; otherwise looks up the presentation
			// by the current view name and this adapter's category.
			get { 
				return (_layoutDefinition == null)
				? null
				: _layoutDefinition.Presentations[LayoutPresentationView, LayoutCategoryType];
			}
		}

		/// <summary>
		/// Subclasses override this to pick which presentation category is used in every
		/// presentation lookup; the default is Grid.
		/// </summary>
		protected virtual LayoutCategoryEnum LayoutCategoryType {
			get { return LayoutCategoryEnum.Grid; } 
		}

		#endregion

		private void ClearDependentComponents() {
			_getData = null;
			_afterRefreshData = null;
			_businessObjectIntegrator = null;
		}

		/// <summary>
		/// Gives a DataTable view of the data source when there is one: EntitySet yields its table,
		/// DataTable is returned as is, and for Object a DataView yields its Table, an IList yields
		/// null and any other type throws. A null result makes custom fields and currency-change
		/// handling be skipped.
		/// </summary>
		protected internal DataTable DataSourceAsDataTable {
			get {
				switch (_dataSourceType) {
					case DataSourceType.EntitySet: 
						return ((EntitySet)_dataSource).DataTable;
					case DataSourceType.DataTable:
						return (DataTable)_dataSource;
					case DataSourceType.Object:
						if (_dataSource == null) return null;
						if (_dataSource is DataView) 
							return ((DataView)_dataSource).Table;
						if (_dataSource is DataTable) 
							return (DataTable)_dataSource;
						if (_dataSource is IList) 
							return null;
						throw new ApplicationException(string.Format("DataSourceType [{0}] cannot be converted to DataTable.", _dataSourceType));
					default: return null;
				}
			}
		}
		
		#region Public Properties

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public EntitySession EntitySession {
			get { return _entitySession; }
		}

		[DefaultValue(true)]
		public bool IsLoadDataOnInitialize {
			get { return _isLoadDataOnInitialize; }
			set { _isLoadDataOnInitialize = value; }
		}

		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public BusinessObjectIntegrator BusinessObjectIntegrator {
			get { return _businessObjectIntegrator; } 
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public string LayoutXml {
			get { return _layoutXml; }
		}
		
		[DefaultValue(null), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public DataTable CustomFields {
			get { return _customFields; }
		}

		[DefaultValue(null), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public string CustomFieldsXml {
			// AcceptChanges commits pending row edits before serializing; an empty table returns
			// null, so nothing is stored for it.
			get { 
				if (_customFields == null) return null;
				_customFields.AcceptChanges();
				return (_customFields.Rows.Count == 0) ? null : SoapSerializer.Serialize(_customFields); 
			}
			set { 
				// Any failure to deserialize or cast is swallowed; afterwards _customFields is
				// never null, keeping its earlier table on failure or getting a new empty one if
				// it had none.
				try {
					_customFields = (DataTable)SoapSerializer.Deserialize(value);
				}
				catch {
				}
				finally {
					if (_customFields == null) _customFields = CreateEmptyCustomFieldsDataTable();
				}
			}
		}

		/// <summary>
		/// Builds the custom field schema with Name as primary key, so two rows with the same name
		/// are rejected, and a default view ordered by DependencyOrder and then Name.
		/// </summary>
		private DataTable CreateEmptyCustomFieldsDataTable() {
			DataSet dataSet = new DataSet();
			DataTable ret = dataSet.Tables.Add();
			DataColumn name = new DataColumn("Name", typeof(string));
			ret.Columns.Add(name);
			ret.PrimaryKey = new DataColumn[] { name };
			ret.Columns.Add(new DataColumn("Comment", typeof(string)));
			ret.Columns.Add(new DataColumn("FieldExpression", typeof(string)));
			ret.Columns.Add(new DataColumn("FieldTypeId", typeof(int)));
			ret.Columns.Add(new DataColumn("ShortCaption", typeof(string)));
			ret.Columns.Add(new DataColumn("LongCaption", typeof(string)));
			ret.Columns.Add(new DataColumn("FormatTypeId", typeof(int)));
			ret.Columns.Add(new DataColumn("DisplayFormat", typeof(string)));
			ret.Columns.Add(new DataColumn("HorizontalAlignmentId", typeof(int)));
			ret.Columns.Add(new DataColumn("SummaryItemTypeId", typeof(int)));
			ret.Columns.Add(new DataColumn("SummaryItemDisplayFormat", typeof(string)));
			ret.Columns.Add(new DataColumn("IsVisible", typeof(bool)));
			ret.Columns.Add(new DataColumn("DependencyOrder", typeof(int)));
			ret.DefaultView.Sort = "DependencyOrder, Name";
			return ret;
		}

		private void AddCustomFieldsToDataSource() {
			// Skipped when there are no custom fields or when DataSourceAsDataTable is null, such
			// as for an IList data source.
			if (_customFields != null && DataSourceAsDataTable != null) 
				QualaLin.NonVisual.Data.Utils.Support.AddCustomFieldsToDataTable(DataSourceAsDataTable, _customFields);
		}

		/// <summary>
		/// Hook called right after the new data source is assigned to the control.
		/// </summary>
		protected virtual void AddCustomFieldsToControl() {
		}
					
		[Category("QualaLin"), DefaultValue(false), Description("Controls whether grouped columns are automatically expanded after loading data.")]
		public bool IsAutoExpandAllGroups {
			get { return _isAutoExpandAllGroups; }
			set { _isAutoExpandAllGroups = value; }
		}

		#endregion
	
		#region Public Properties
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DefaultValue(DataSourceType.EntitySet), Browsable(false)]
		public DataSourceType DataSourceType{
			get { return _dataSourceType; }
			set { _dataSourceType = value; }
		}
		
		[DefaultValue(null), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)]
		public object DataSource{
			get { return _dataSource; }
			set { _dataSource = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public LayoutDefinition LayoutDefinition {
			get { return _layoutDefinition; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public string LayoutPresentationView {
			get { return _layoutPresentationView; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public int UpdateCounter {
			get { return _updateCounter; }
		}

		[DefaultValue(null)]
		public string LayoutDefinitionName {
			get { return _layoutDefinitionName; }
			set { _layoutDefinitionName = value; }
		}

		[DefaultValue(PresentationSupplierEnum.Binding)]
		public PresentationSupplierEnum PresentationSupplier {
			get { return _presentationSupplier; }
			set { _presentationSupplier = value; }
		}

		[DefaultValue(DataSupplierEnum.Custom)]
		public DataSupplierEnum DataSupplier {
			get { return _dataSupplier; }
			set { _dataSupplier = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)] 
		public bool IsBindingUsed {
			// True when either data or presentation comes from a binding; the default Binding
			// presentation supplier makes this true unless changed.
			get { return (_dataSupplier == DataSupplierEnum.Binding || _presentationSupplier == PresentationSupplierEnum.Binding); }
		}

		/// <summary>
		/// Content serialization makes the designer write out the parameter items themselves;
		/// LoadDataFromDB binds each one to the query.
		/// </summary>
		[Editor(typeof(System.ComponentModel.Design.CollectionEditor), typeof(System.Drawing.Design.UITypeEditor)),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public LayoutQueryParameterCollection LayoutQueryParameters {
			get { return _layoutQueryParameters; }
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public Control Adaptee{
			get { return _adaptee; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public bool IsInitialized{
			get { return _isInitialized; }
		}
		#endregion
		#region Public Events
		/// <summary>
		/// Called by DoGetData; the handler fills the args with a DataTable, EntitySet or object
		/// and sets the matching DataSourceType.
		/// </summary>
		[Description("Use this event to supply custom data to the Layout Adapter. This event is only called when the DataSupplier is set as Custom."),
			Category("QualaLin")]
		public event GetDataEventHandler GetData {
			add {	_getData += value; }	remove { _getData -= value; }
		}

		[Category("QualaLin"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
			TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		public PrintInfo GridPrintInfo {
			get { return _printInfo; }
		}

		[Category("QualaLin"), Description("Event is fired after data has been bound to the Gird Control. Use this event to supply custom filtering to the data source.")]
		public event NoEventArgsEventHandler AfterRefreshData {
			add {	_afterRefreshData += value; }	remove { _afterRefreshData -= value; }
		}
		#endregion
		#region Public Methods
		/// <summary>
		/// Creates a new DatabaseSession from the provider and connection string and marks it for
		/// disposal with the adapter.
		/// </summary>
		public void Initialize(IAppHost aAppHost, ProviderType aProviderType, string aConnectionString, BindingContext aBindingContext, bool aIsUseBusinessObjectIntegrator) {
			_isSessionShouldBeDisposed = true;
			Initialize(aAppHost, new DatabaseSession(aProviderType, aConnectionString), aBindingContext, aIsUseBusinessObjectIntegrator);
		}
		/// <summary>
		/// The fields and the layout manager are assigned before the checks, so they stay set even
		/// when a check throws and DoInitialize is not reached.
		/// </summary>
		public void Initialize(IAppHost aAppHost, EntitySession aEntitySession, BindingContext aBindingContext, bool aIsUseBusinessObjectIntegrator) {
			_appHost = aAppHost;
			_entitySession = aEntitySession;
			_securityAttribute = AppController.Security.UserSecurityAttribute;
			_bindingContext = aBindingContext;
			_isUseBusinessObjectIntegrator = aIsUseBusinessObjectIntegrator;

			_layoutDefinitionManager = new LayoutDefinitionManager(_entitySession);

			// The adaptee, the host and, when bindings are used, the layout name must be set
			// before this call.
			if (_updateCounter != 0) throw new ApplicationException("Can't initialize in the middle of BeginUpdate/EndUpdate cycle.");
			if (_adaptee == null) throw new ApplicationException("Adaptee must be assigned before calling Initialize().");								
			if (_appHost == null) throw new ApplicationException("LayoutAdapter must be initialized with a valid AppHost.");								
			if (IsBindingUsed && _layoutDefinitionName == string.Empty) throw new ApplicationException("GridLayout.BindingName must be specified when the presentation or data is supplied by a binding.");								
			DoInitialize();
		}

		/// <summary>
		/// Hook run at the end of DoInitialize, after any initial data load, and skipped if an
		/// earlier step threw.
		/// </summary>
		public virtual void AfterInitialize() {

		}
 
		/// <summary>
		/// Runs every initialization step inside one update cycle with a wait cursor; exceptions
		/// are shown and logged instead of being thrown to the caller, and EndUpdate and the cursor
		/// reset always run.
		/// </summary>
		private void DoInitialize() {
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			BeginUpdate();
			try {	
				InitializeBusinessObjectIntegrator();
				if (IsBindingUsed) {
					LoadLayoutDefinitionFromDB();
					LoadLayoutPresentationFromDB();
					ApplyLayout();
				}
				// Set before the data load, so RefreshData and AfterInitialize already see the
				// adapter as initialized; it is not set if the layout load throws.
				_isInitialized = true;
				if (_isLoadDataOnInitialize) RefreshData();

				AfterInitialize();
			}
			catch (Exception ex) { 
				AppController.MessageBox.ShowAndLogException(ex); 
			}	
			finally	{
				EndUpdate();
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		/// <summary>
		/// Binding-supplied data comes from the layout's query; any other supplier goes through the
		/// integrator or the GetData event.
		/// </summary>
		private void LoadData() {
			if (_dataSupplier == DataSupplierEnum.Binding) 
				LoadDataFromDB();
			else LoadDataFromCustomSource();
		}

		/// <summary>
		/// Public hook between fetching and binding; an override that does not call the base leaves
		/// the control unbound.
		/// </summary>
		public virtual void AfterLoadData() {
			BindDataSourceWithAdaptee();
		}

		/// <summary>
		/// The integrator gets the host, session and binding context only when it is enabled;
		/// otherwise it stays uninitialized.
		/// </summary>
		private void InitializeBusinessObjectIntegrator() {
			if (_isUseBusinessObjectIntegrator) {
				_businessObjectIntegrator.Initialize(_appHost, _entitySession);
				_businessObjectIntegrator.BindingContext = _bindingContext;
			}
		}

		private void DoAfterRefreshData() {
			// Handlers receive the adaptee as the sender.
			if (_afterRefreshData != null) _afterRefreshData(Adaptee);
		}
		public IAppHost AppHost { get { return _appHost; } }

		private void LoadLayoutDefinitionFromDB() {
			// Looked up by layout name and the active application's name; a missing definition
			// throws rather than leaving the field null.
			_layoutDefinition = _layoutDefinitionManager.GetLayoutDefinitionForApplication(_layoutDefinitionName, AppController.ActiveApplication.Name);
			if (_layoutDefinition == null) throw new ApplicationException(string.Format("Layout Definition ['{0}'|'{1}'] does not exist in persistent storage.", _layoutDefinitionName, AppController.ActiveApplication.Name));
		}

		/// <summary>
		/// The session must be a DatabaseSession, or the cast throws. Each query parameter is bound
		/// as a string input; the first table of the result becomes the data source and the type
		/// switches to DataTable.
		/// </summary>
		private void LoadDataFromDB() {
			string sql = _layoutDefinition.QueryStatement;
			DbAccessBase da = ((DatabaseSession)_entitySession).GetDbAccessObject(true);
			foreach (LayoutQueryParameter parameter in _layoutQueryParameters) 
				da.SetParameter(parameter.ParameterName, System.Data.DbType.String, parameter.ParameterValue, ParameterDirection.Input);
	
			if (sql == string.Empty) {
				throw new ApplicationException("Query Statement has not been defined or could not be found. Check to ensure the layout binding" + 
					Environment.NewLine + "is pointing to the correct Query and that a query statement has been defined.");
			}

			_dataSource = da.ExecuteDataSet(CommandType.Text, sql).Tables[0];
			_dataSourceType = DataSourceType.DataTable;
		}

		/// <summary>
		/// With the integrator enabled, the integrator refreshes its entity set and GetData is not
		/// raised.
		/// </summary>
		private void LoadDataFromCustomSource() {
			if (_isUseBusinessObjectIntegrator) _businessObjectIntegrator.RefreshEntitySet();
			else DoGetData();
		}

		/// <summary>
		/// Throws when nothing handles GetData, and throws when the integrator is enabled but the
		/// handler supplied anything other than an EntitySet.
		/// </summary>
		public void DoGetData() {
			if (_getData != null) {
				GetDataEventHandlerArgs e = new GetDataEventHandlerArgs(_entitySession);
				_getData(Adaptee, e);
				if (_isUseBusinessObjectIntegrator && e.DataSourceType != DataSourceType.EntitySet)
					throw new ApplicationException("When GridEntityEditSupport is enabled you must supply an EntitySet using the GetData event.");
				// The type is copied before the switch, so a type without a case below leaves the
				// previous _dataSource in place under the new type.
				_dataSourceType = e.DataSourceType;
				switch (e.DataSourceType) {
					case DataSourceType.DataTable:  _dataSource = e.DataTable; break;
					case DataSourceType.EntitySet:  _dataSource = e.EntitySet; break;
					case DataSourceType.Object: _dataSource = e.Object; break;							
				}
			}
			else throw new ApplicationException("When the DataSupplier has been set to Custom you must supply data via the GetData event.");
		}

		/// <summary>
		/// Binds data to the adaptee's DataSource property
		/// </summary>
		private void BindDataSourceWithAdaptee() {
			// Suspending focus events keeps the rebind from raising one event per change; the
			// resume in finally raises a single forced event with the last recorded position once
			// the counter reaches zero.
			SuspendFocusedRowChangeEvent();
			try {
				DisconnectExistingDataBindingEvents();

				// The control is unbound while custom field columns are added to the table, then
				// receives the EntitySet's DataTable or the raw source.
				AdapteeDataSource = null;
				AddCustomFieldsToDataSource();
				AdapteeDataSource = (_dataSourceType == DataSourceType.EntitySet) 
					? ((EntitySet)_dataSource).DataTable 
					: _dataSource;
				AddCustomFieldsToControl();
				DoAfterRefreshData();

				AttachDataBindingEvents();
			}
			 catch (Exception ex) {
				 // Binding errors are logged and passed to HandleDataBindingError instead of being
				 // rethrown.
				 AppController.Log.WriteException(ex);
				 HandleDataBindingError(ex);
			 }
			finally {	
				ResumeFocusedRowChangeEvent();
			}
		}
		
		/// <summary>
		/// When the integrator is used, binding is not done here, since AfterLoadData is skipped.
		/// </summary>
		public virtual void RefreshData() {
			LoadData();
			if (!_isUseBusinessObjectIntegrator) AfterLoadData();
		}

		protected virtual void HandleDataBindingError(Exception aBindingException) {
		}

		public virtual void LoadDataFromXml(string aXmlDataFile) {
		}

		public virtual void SaveDataToXml(string aXmlDataFile) {
		}

		public virtual void ShowCustomFieldsForm() {
		}

		/// <summary>
		/// A requested view that yields no XML is replaced by "&lt;Default&gt;"; for example view
		/// "Summary" with no stored presentation ends up as "&lt;Default&gt;" with that
		/// presentation's XML, if any.
		/// </summary>
		private void LoadLayoutPresentationFromDB() {
			LoadLayoutPresentationFromDB(_layoutPresentationView);	
			if (_layoutXml == string.Empty) {	// Attempt to find a default presentation
				_layoutPresentationView = "<Default>";	
				LoadLayoutPresentationFromDB(_layoutPresentationView);
			}
		}

		private void LoadLayoutPresentationFromDB(string aPresentationName) {
			// Cleared first so a missing presentation leaves no earlier XML behind; the Tag goes
			// through the CustomFieldsXml setter, so custom fields are never null afterwards.
			_layoutXml = string.Empty;
			LayoutPresentation lp = _layoutDefinition.Presentations[aPresentationName, LayoutCategoryType];
			if (lp != null) {
				_layoutXml = lp.PresentationXml;
				CustomFieldsXml = lp.Tag;
			}
		}

		private void ApplyLayout() {
			// The integrity check runs only after stored XML has actually been applied.
			if (_layoutXml != string.Empty) {
				AdapteeLayoutXml = _layoutXml;
				DoCheckLayoutIntregrity();
			}
		}

		/// <summary>
		/// Copies the control's layout and custom fields into the current presentation, persists
		/// the definition's entity set even when no presentation was found, then reruns
		/// DoInitialize, which reloads the layout and, if IsLoadDataOnInitialize is set, the data.
		/// </summary>
		public void SaveLayoutSettings() {
			LayoutPresentation lp = _layoutDefinition.Presentations[LayoutPresentationView, LayoutCategoryType];
			if (lp != null) {
				lp.PresentationXml = AdapteeLayoutXml;
				lp.Tag = CustomFieldsXml;
			}
			_layoutDefinition.EntitySet.PersistChanges();
			DoInitialize();
		}
		#region View Definition Layout Specifics


		public virtual void AddMissingFieldsFromDataSourceToLayout() {
		}

		public virtual void EditLayout() {
		}

		public virtual bool EditLayoutSettings() {
			return FrmLayoutInfo.Edit(this);
		}

		public virtual void InferLayoutFromDataSource() {
		}

		public virtual void LoadLayoutFromXml(string aXmlLayoutFile) {
		}

		public virtual void SaveLayoutToXml(string aXmlLayoutFile) {
		}


		#endregion
		#region Grid Specifics
		public virtual void ExpandAllDetailViews(bool aIsExpand) {
		}

		public virtual void AddFooterAndGroupSummary(string aSummaryField, SummaryItemType aSummaryItemType, string aDisplayFormat) {
		}

		public virtual void AddGroupSummary(string aSummaryField, SummaryItemType aSummaryItemType, string aDisplayFormat) {
		}

		public virtual void AddFooterSummary(string aSummaryField, SummaryItemType aSummaryItemType, string aDisplayFormat) {
		}

		public virtual void AddSummaryItems(List<GridSummaryItemInfo> aSummaryItemInfoList, GridSummaryItemInfoType aItemType) {
		}

		public virtual void CopyRowsToClipboard(int[] aRowHandles) {
		}

		public virtual void CopyAllRowsToClipboard() {
		}

		public virtual void CopyAllTotalRowsToClipboard() {
		}

		public virtual void CopyFocusedCellToClipboard() {
		}

		public virtual void ExportToCsv(string aFileName) {
		}
		public virtual void ExportToExcel(string aFileName) {
		}
		public virtual void ExportToHtml(string aFileName) {
		}
		public virtual void ExportToXml(string aFileName) {
		}
		public virtual void ShowGroupPanel(bool aIsShowGroupPanel) {
		}

		public virtual void ShowBands(bool aIsShowBands) {
		}

		public virtual void ShowAutoFilter(bool aIsShowAutoFilter) {
		}
		#endregion
		#region Print/Preview
		public virtual void Print() {
		}

		public virtual void PrintPreview() {
		}
		#endregion
		#endregion
		#region Updating
		/// <summary>
		/// Only the outermost call runs the hooks: with the counter at 0 both hooks run and it
		/// becomes 1, a nested call only raises it to 2. EndUpdate runs the matching hooks in
		/// reverse order when it returns to 0.
		/// </summary>
		public void BeginUpdate() {
			if (_updateCounter++ == 0) {
				DoBeginUpdate();
				BeginningUpdate();
			}		
		}

		public void EndUpdate() {
			if (--_updateCounter == 0) {
				EndingUpdate();
				DoEndUpdate();
			}
		}

		protected virtual void DoBeginUpdate() {
		}
		
		protected virtual void DoEndUpdate() {
		}

		protected virtual void BeginningUpdate() {
		}

		protected virtual void EndingUpdate() {
		}
		#endregion
		#region Adaptee Specific
		/// <summary>
		/// Hook called after stored layout XML has been applied to the control.
		/// </summary>
		protected virtual void DoCheckLayoutIntregrity() {
		}

		public void ShowSearchForm() {
			BeforeOpenSearchForm();
			// Text, field and match options are passed by reference, so what the user last entered
			// is kept in the fields for the next search.
			FrmSearch.Show(this, ref _searchText, ref _searchField, ref _isSearchCaseSensitive, ref _isSearchExactMatch);
			AfterCloseSearchForm();
		}

		public virtual void SearchAdapteeForText(string aSearchText, string aSearchField, bool aIsCaseSenstive, bool aIsExactMatch, bool aIsNewSearch, ISearch aSearch) {
		}

		public virtual void BeforeOpenSearchForm() {
		}
		
		public virtual void AfterCloseSearchForm() {
		}
		#endregion

		#region Query Specific
		/// <summary>
		/// When the editor reports a change, the data is reloaded from the query and rebound
		/// whatever DataSupplier is set to.
		/// </summary>
		public void EditQuery() { 
			if (DoEditQuery()) {
				LoadDataFromDB();
				AfterLoadData();
			}
		}

		public virtual bool DoEditQuery() { 
			// The editor receives the definition and parameters by reference and can replace
			// either.
			return FrmQueryEditor.Edit(_adaptee, ref _layoutDefinition, ref _layoutQueryParameters);
		}
		#endregion

		private Timer Timer {
			get {
				// Creates the timer on first access and reuses it afterwards.
				return _timer = _timer != null ? _timer : GetTimer();
			}
		}

		private void DisconnectExistingDataBindingEvents() {
			// Removes the currency-change handler from the manager of the table
			// DataSourceAsDataTable currently returns; skipped when that table is null.
			if (DataSourceAsDataTable != null && Adaptee.BindingContext[DataSourceAsDataTable] != null) Adaptee.BindingContext[DataSourceAsDataTable].CurrentChanged -= new System.EventHandler(WinControlLayoutAdapterBase_CurrentChanged);
		}

		private void AttachDataBindingEvents() {
			// Subscribes to position changes of the currency manager for the bound table, so focus
			// changes made through binding reach DoFocusedRowChanged.
			if (DataSourceAsDataTable != null) Adaptee.BindingContext[DataSourceAsDataTable].CurrentChanged += new System.EventHandler(WinControlLayoutAdapterBase_CurrentChanged);		
		}

		private Timer GetTimer() {
			// Created in components so it is disposed with the adapter; the Tick handler is wired
			// only once, here.
			Timer timer = new Timer(components);
			timer.Tick += new EventHandler(timer_Tick);
			return timer;
		}

		[DefaultValue(FocusedRowChangedRaiseEventAction.RaiseAlways), Category("QualaLin"), Description("Controls the way the FocusedChangeRow event is fired.")]
		public FocusedRowChangedRaiseEventAction FocusedRowChangedRaiseEventAction {
			get { return _focusedRowChangedRaiseEventAction; }
			set { _focusedRowChangedRaiseEventAction = value; }
		}

		[DefaultValue(100), Category("QualaLin"), Description("Controls the delay in milliseconds used to fire the FocusedChangeRow event. Only applicable when the FocusedRowChangedRaiseEventAction is set to RaiseAfterElapsedTime.")]
		public int FocusedRowChangedElapsedTimeMilliseconds {
			get { return _focusedRowChangedElapsedTimeMilliseconds; }
			set { _focusedRowChangedElapsedTimeMilliseconds = value; }
		}

		private void DoRaiseFocusedRowChangedEvent(int aPreviousPosition, int aPosition) {
			// Normally, when FocusedRowChangedRaiseEventAction is RaiseAlways we just call the RaiseFocusedRowChangedEvent directly.  However sometimes we 
			// need to perform a number of consecutive actions which will result in unnecessary event triggers - the two most notable being the
			//	1. Binding.CurrentChanged event (at least with the V5.1 grid)
			//	2. GridLayout.Adaptee.FocusedChanged event.
			// So when FocusedRowChangedRaiseEventAction is anything else but RaiseAlways we use a Timer which raises the event
			// after a period (set by FocusedRowChangedElapsedTimeMilliseconds) has elapsed.
			if (FocusedRowChangedRaiseEventAction == FocusedRowChangedRaiseEventAction.RaiseAlways) RaiseFocusedRowChangedEvent(aPreviousPosition, aPosition);
			else {
				// Each call restarts the timer, so only the last change in a burst is raised. With
				// 100 ms and moves 0→1, 1→2, 2→3 made 30 ms apart, one event is raised 100 ms
				// after the last move, with previous 2 and position 3.
				_positionUsedByTimer = aPosition;
				_previousPositionUsedByTimer = aPreviousPosition;
				Timer.Interval = FocusedRowChangedElapsedTimeMilliseconds;
				Timer.Stop();
				Timer.Start();
			}
		}

		private void timer_Tick(object sender, EventArgs e) {
			// Stopping first makes each restart raise the event once rather than every interval.
			Timer.Stop();
			RaiseFocusedRowChangedEvent(_previousPositionUsedByTimer, _positionUsedByTimer);
		}

		/// <summary>
		/// While suspended, the position is only recorded; otherwise an event is raised when forced
		/// or when the position differs, then recorded. For example, with a previous position of 3,
		/// position 3 unforced raises nothing and position 5 raises (3, 5).
		/// </summary>
		protected void DoFocusedRowChanged(int aPosition, bool aIsForceRaiseEvent) {
			if (_suspendFocusedRowChangeEventCounter > 0) {	// FocusedRowChanged event is suspended.
				_previousPosition = aPosition;
			}
			else if (aIsForceRaiseEvent || _previousPosition != aPosition) {
					DoRaiseFocusedRowChangedEvent(_previousPosition, aPosition);
					_previousPosition = aPosition;
			}
		}


		/// <summary>
		/// Pauses the broadcasting of the FocusedRowChanged event until 
		/// a call is made to the ResumeFocusedRowChangeEvent function is made. 
		/// Remember to call ResumeFocusedRowChangeEvent() by placing the call
		/// in a finally() block otherwise you run the risk of 'locking' the FocusedRowChanged
		/// event forever! Furthermore, calls to SuspendFocusedRowChangeEvent()
		/// can be made from multiple places in the class. If this is done you
		/// must call ResumeFocusedRowChangeEvent() the same number of times to 
		/// 'undo' the suspend. This is necessary to cover situations where
		/// multiple events (such as BindingSource.CurrentChanged and GridLayout.FocusedRowChanged)
		/// may use the same suspend/event function group.  Failing to match up
		/// suspends with resumes will result in that same problem 'locking' 
		/// issue being encountered.
		/// </summary>
		public void SuspendFocusedRowChangeEvent() {
			 _suspendFocusedRowChangeEventCounter ++;
		}

		public void ResumeFocusedRowChangeEvent() {
			// Resuming without a matching suspend throws; the counter never drops below zero.
			if (_suspendFocusedRowChangeEventCounter == 0) throw new ApplicationException("A matching call to SuspendFocusedRowChangeEvent() must be made before attempting to call ResumeFocusedRowChangeEvent().");
			_suspendFocusedRowChangeEventCounter--;
			if (_suspendFocusedRowChangeEventCounter == 0) {
				// Forced, so one event is raised on full resume even when the position did not
				// change during the suspension.
				DoFocusedRowChanged(_previousPosition, true);
			}
		}

		private void WinControlLayoutAdapterBase_CurrentChanged(object sender, EventArgs e) {
			// Always forces the raise, so with RaiseAlways every currency change raises an event
			// even when the position repeats.
			if (Adaptee.BindingContext != null) DoFocusedRowChanged(Adaptee.BindingContext[DataSourceAsDataTable].Position, true);
		}
	} 
}
