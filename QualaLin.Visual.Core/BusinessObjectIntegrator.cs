/*
 * A designer component that links a host control, such as a grid, to an EntitySet and runs add,
 * edit, copy and remove workflows against it. It learns everything about the host through events:
 * the host supplies the EntitySet, the current and selected rows and position bookmarks, and it is
 * told to rebind or reposition. Initialize must run first to supply the app host and session.
 * EditEntity then drives the flow: EditStarting, then DoBeforeDataModification (refresh, create or
 * copy), then DoEditEntity or DoRemoveEntities, then PersistEntityChanges, then
 * DoAfterPersistChanges. _currentEntity carries the working entity through those steps, and
 * document storages registered during an edit are committed or cleared along the way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using QualaLin.NonVisual.Support;
using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.Visual.Core
{
    /// <summary>
    /// Deriving from Component lets the integrator sit on a form's designer surface, where its
    /// properties and events are set, and be disposed with the form's container.
    /// </summary>
    [ToolboxBitmap(typeof(BusinessObjectIntegrator), "BusinessObjectIntegrator.BusinessObjectIntegrator.bmp")]
    public class BusinessObjectIntegrator : Component
    {
        /// <summary>
        /// These default texts seed the fields in InitializeComponent and serve as DefaultValue
        /// attributes. DoRemoveEntities uses the single text for one selected entity and the
        /// multiple text for two or more.
        /// </summary>
        public const string REMOVE_SINGLE_ENTITY_MESSAGE = "Remove this row?";
        public const string REMOVE_MULTIPLE_ENTITY_MESSAGE = "Remove selected rows?";

        // Container
        private System.ComponentModel.Container components = null;

        // Configurable properties
        private DataModifySettings _dataModifySettings;
        /// <summary>
        /// When false, DoEditEntity opens no editor and treats the edit as accepted, so it goes
        /// straight on to persisting.
        /// </summary>
        private bool _isUseEditEntityPlugin = true;
        /// <summary>
        /// DoPersistChanges passes the negation of this flag to EntitySet.PersistChanges.
        /// DoRemoveEntities and PersistChanges switch it off, and EditEntity puts the caller's
        /// value back when it finishes.
        /// </summary>
        private bool _isAutoValidateEntity = true;
        private bool _isAutoSaveEntityChanges = true;
        private bool _isEntityEditable = true;
        /// <summary>
        /// Parsed with new Guid(...) only when the plugin editor is used, so a null or malformed
        /// value throws at that moment rather than when it is assigned.
        /// </summary>
        private string _editEntityPluginGuid;
        private string _removeSingleEntityMessage;
        private string _removeMultipleEntityMessage;
        /// <summary>
        /// When true, a private BindingContext is created on demand, and its CurrencyManager
        /// position follows every row the host reports as current.
        /// </summary>
        private bool _isManageCurrentPosition = true;

        // Transient Properties
        private object _tag;

        // Property Storage
        private System.Windows.Forms.BindingContext _bindingContext;
        private EntitySession _entitySession;
        private EntitySet _entitySet;
        /// <summary>
        /// The entity being worked on during one EditEntity call. DoBeforeDataModification sets it,
        /// and the later steps read it. It is reset to null at the end of the edit, on a failed
        /// refresh and after a remove.
        /// </summary>
        private Entity _currentEntity;
        /// <summary>
        /// Source of the most recent copy. It is passed to EditStarted only when the mode is Copy,
        /// after DoBeforeDataModification has set it in the same call.
        /// </summary>
        private Entity _copyFromEntity;
        /// <summary>
        /// Rebuilt by DoGetSelectedEntities on each use, so it reflects the host's selection at
        /// that moment.
        /// </summary>
        private Entity[] _selectedEntities;
        private bool _isLoadDataOnInitialize = false;
        private bool _isInitialized = false;
        /// <summary>
        /// Parameter object returned by an EditStarting handler. It is handed to the editor plugin
        /// inside EditEntityParameters.
        /// </summary>
        private object _objectTag;
        /// <summary>
        /// EditEntity clears this before the editor opens and DoPersistChanges sets it. If a
        /// persist already ran while the edit was open, the automatic persist after the edit is
        /// skipped, so the data is not saved twice.
        /// </summary>
        private bool _isPersisted = false;
        /// <summary>
        /// Created lazily on the first registration. It holds every storage registered since the
        /// last clear.
        /// </summary>
        private List<IEntityDocumentStorage> _managedDocumentStorage;

        // Shell Attach Properties
        private IAppHost _appHost;

        // WARNING - When adding new events, remember to clear them in the ClearEventHandlers method!
        #region Events

        private ParameterlessEventHandler _multipleRemoveStarted;
        /// <summary>
        /// Each event keeps its own backing delegate field with explicit add and remove accessors.
        /// The class invokes the fields directly, and ClearEventHandlers can drop every subscriber
        /// by nulling them.
        /// </summary>
        [
        Category("QualaLin"),
        Description("Fires when the Integrator starts removing selected entities.")
        ]
        public event ParameterlessEventHandler MultipleRemoveStarted
        {
            add { _multipleRemoveStarted = (ParameterlessEventHandler)System.Delegate.Combine(_multipleRemoveStarted, value); }
            remove { _multipleRemoveStarted = (ParameterlessEventHandler)System.Delegate.Remove(_multipleRemoveStarted, value); }
        }

        private ParameterlessEventHandler _multipleRemoveFinished;
        [
        Category("QualaLin"),
        Description("Fires when the Integrator has finished removing selected entities.")
        ]
        public event ParameterlessEventHandler MultipleRemoveFinished
        {
            add { _multipleRemoveFinished = (ParameterlessEventHandler)System.Delegate.Combine(_multipleRemoveFinished, value); }
            remove { _multipleRemoveFinished = (ParameterlessEventHandler)System.Delegate.Remove(_multipleRemoveFinished, value); }
        }

        /// <summary>
        /// A handler is required. It must assign a non-null EntitySet to the args, which also carry
        /// the EntitySession given to Initialize (possibly null), or DoGetEntitySet throws.
        /// </summary>
        private GetEntitySetEventHandler _getEntitySet;
        [
        Category("QualaLin")
        ]
        public event GetEntitySetEventHandler GetEntitySet
        {
            add { _getEntitySet = (GetEntitySetEventHandler)System.Delegate.Combine(_getEntitySet, value); }
            remove { _getEntitySet = (GetEntitySetEventHandler)System.Delegate.Remove(_getEntitySet, value); }
        }

        /// <summary>
        /// A handler is required for CurrentEntity and for every edit except AddNew. It may report
        /// a null row, meaning there is no current row.
        /// </summary>
        private GetCurrentDataRowEventHandler _getCurrentDataRow;
        [
        Category("QualaLin"),
        Description("Fires when the Integrator requires the Current DataRow from the Host Control.")
        ]
        public event GetCurrentDataRowEventHandler GetCurrentDataRow
        {
            add { _getCurrentDataRow = (GetCurrentDataRowEventHandler)System.Delegate.Combine(_getCurrentDataRow, value); }
            remove { _getCurrentDataRow = (GetCurrentDataRowEventHandler)System.Delegate.Remove(_getCurrentDataRow, value); }
        }

        /// <summary>
        /// Raised after a successful persist only for entities whose type derives from EntitySql
        /// and whose Id is above zero. The host is asked to locate the row by the "Id" column.
        /// </summary>
        private SetCurrentDataRowEventHandler _setCurrentDataRow;
        [
        Category("QualaLin"),
        Description("Fires when the Integrator requires the Host Control to position itself on the DataRow.")
        ]
        public event SetCurrentDataRowEventHandler SetCurrentDataRow
        {
            add { _setCurrentDataRow = (SetCurrentDataRowEventHandler)System.Delegate.Combine(_setCurrentDataRow, value); }
            remove { _setCurrentDataRow = (SetCurrentDataRowEventHandler)System.Delegate.Remove(_setCurrentDataRow, value); }
        }

        /// <summary>
        /// Optional. Without a handler, or when the rows convert to null, the current row alone is
        /// treated as the selection.
        /// </summary>
        private GetSelectedDataRowsEventHandler _getSelectedDataRows;
        [
        Category("QualaLin")
        ]
        public event GetSelectedDataRowsEventHandler GetSelectedDataRows
        {
            add { _getSelectedDataRows = (GetSelectedDataRowsEventHandler)System.Delegate.Combine(_getSelectedDataRows, value); }
            remove { _getSelectedDataRows = (GetSelectedDataRowsEventHandler)System.Delegate.Remove(_getSelectedDataRows, value); }
        }

        /// <summary>
        /// A handler can cancel the edit before anything is touched and supply an ObjectTag for the
        /// editor.
        /// </summary>
        private EditStartingEventHandler _editStarting;
        [
        Category("QualaLin"),
        Description("Fires before any data modication operation starts. Allows for cancelling the operation and an Object Tag for passing parameters to the Editor Form.")
        ]
        public event EditStartingEventHandler EditStarting
        {
            add { _editStarting = (EditStartingEventHandler)System.Delegate.Combine(_editStarting, value); }
            remove { _editStarting = (EditStartingEventHandler)System.Delegate.Remove(_editStarting, value); }
        }

        private EditStartedEventHandler _editStarted;
        [
        Category("QualaLin"),
        Description("Fires when data modification has started.")
        ]
        public event EditStartedEventHandler EditStarted
        {
            add { _editStarted = (EditStartedEventHandler)System.Delegate.Combine(_editStarted, value); }
            remove { _editStarted = (EditStartedEventHandler)System.Delegate.Remove(_editStarted, value); }
        }

        /// <summary>
        /// For a remove, this fires once for each deleted entity with the cancel flag false. For an
        /// edit it carries whether the editor was cancelled.
        /// </summary>
        private EditFinishedEventHandler _editFinished;
        [
        Category("QualaLin"),
        Description("Fires when data modification has finished.")
        ]
        public event EditFinishedEventHandler EditFinished
        {
            add { _editFinished = (EditFinishedEventHandler)System.Delegate.Combine(_editFinished, value); }
            remove { _editFinished = (EditFinishedEventHandler)System.Delegate.Remove(_editFinished, value); }
        }

        private System.EventHandler _persistChangesStarted;
        [
        Category("QualaLin"),
        Description("Fires before PersistChanges has been called. This event is normally called after the edit has finished.")
        ]
        public event System.EventHandler PersistChangesStarted
        {
            add { _persistChangesStarted = (System.EventHandler)System.Delegate.Combine(_persistChangesStarted, value); }
            remove { _persistChangesStarted = (System.EventHandler)System.Delegate.Remove(_persistChangesStarted, value); }
        }

        /// <summary>
        /// The failure flag is the EntitySet's HasErrors state right after the persist.
        /// </summary>
        private PersistChangesFinishedEventHandler _persistChangesFinished;
        [
        Category("QualaLin"),
        Description("Fires after PersistChanges has been called. ")
        ]
        public event PersistChangesFinishedEventHandler PersistChangesFinished
        {
            add { _persistChangesFinished = (PersistChangesFinishedEventHandler)System.Delegate.Combine(_persistChangesFinished, value); }
            remove { _persistChangesFinished = (PersistChangesFinishedEventHandler)System.Delegate.Remove(_persistChangesFinished, value); }
        }

        /// <summary>
        /// Bookmarks bracket every refresh. One is taken before the data is reloaded and handed
        /// back afterwards so the host can restore its position.
        /// </summary>
        private HostControlBookMarkEventHandler _getHostControlBookMark;
        [
        Category("QualaLin"),
        Description("Fires a request when the integrator requires a BookMark from the Host Control. ")
        ]
        public event HostControlBookMarkEventHandler GetHostControlBookMark
        {
            add { _getHostControlBookMark = (HostControlBookMarkEventHandler)System.Delegate.Combine(_getHostControlBookMark, value); }
            remove { _getHostControlBookMark = (HostControlBookMarkEventHandler)System.Delegate.Remove(_getHostControlBookMark, value); }
        }

        private HostControlBookMarkEventHandler _setHostControlBookMark;
        [
        Category("QualaLin"),
        Description("Fires a request when the integrator needs the HostControl to set a BookMark. ")
        ]
        public event HostControlBookMarkEventHandler SetHostControlBookMark
        {
            add { _setHostControlBookMark = (HostControlBookMarkEventHandler)System.Delegate.Combine(_setHostControlBookMark, value); }
            remove { _setHostControlBookMark = (HostControlBookMarkEventHandler)System.Delegate.Remove(_setHostControlBookMark, value); }
        }

        /// <summary>
        /// Raised by RefreshEntitySet with the newly loaded set. Loading through Initialize does
        /// not raise it.
        /// </summary>
        private BindWithEntitySetEventHandler _bindWithEntitySet;
        [
        Category("QualaLin"),
        Description("Fires a request when the integrator requires UI to bind with the EntitySet. ")
        ]
        public event BindWithEntitySetEventHandler BindWithEntitySet
        {
            add { _bindWithEntitySet = (BindWithEntitySetEventHandler)System.Delegate.Combine(_bindWithEntitySet, value); }
            remove { _bindWithEntitySet = (BindWithEntitySetEventHandler)System.Delegate.Remove(_bindWithEntitySet, value); }
        }
        #endregion

        #region Constructor

        // This constructor is used by the IDE and needs to be supported.

        public BusinessObjectIntegrator(IContainer container)
        {
            // Registering with the designer's container makes the form dispose this component
            // along with its other components.
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Used for code-created instances such as the temporary editor in ShowEntityEditor.
        /// </summary>
        public BusinessObjectIntegrator()
        {
            InitializeComponent();
        }
        #endregion

        #region Dispose
        /// <summary>
        /// InitializeComponent always creates components, so a disposing call also drops every
        /// event subscriber, which releases the references this component holds to its handlers.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    ClearEventHandlers();
                }
            }
            base.Dispose(disposing);
        }
        #endregion Dispose

        #region Windows Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            _dataModifySettings = new DataModifySettings();
            _removeSingleEntityMessage = BusinessObjectIntegrator.REMOVE_SINGLE_ENTITY_MESSAGE;
            _removeMultipleEntityMessage = BusinessObjectIntegrator.REMOVE_MULTIPLE_ENTITY_MESSAGE;
        }

        /// <summary>
        /// Every event backing field must be nulled here, or its subscribers stay referenced after
        /// Dispose.
        /// </summary>
        private void ClearEventHandlers()
        {
            _multipleRemoveStarted = null;
            _multipleRemoveFinished = null;
            _getEntitySet = null;
            _getCurrentDataRow = null;
            _setCurrentDataRow = null;
            _getSelectedDataRows = null;
            _editStarting = null;
            _editStarted = null;
            _editFinished = null;
            _persistChangesStarted = null;
            _persistChangesFinished = null;
            _getHostControlBookMark = null;
            _setHostControlBookMark = null;
            _bindWithEntitySet = null;
        }
        #endregion Windows Designer generated code

        /// <summary>
        /// Free storage for callers. The integrator never reads it.
        /// </summary>
        [
        DefaultValue(null),
        Browsable(false)
        ]
        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        /// <summary>
        /// The class's own edit flow never reads this value. ShowEntityEditor sets it together with
        /// IsPersistAfterModify.
        /// </summary>
        [
        DefaultValue(true),
        Browsable(false)
        ]
        public bool IsEntityEditable
        {
            get { return _isEntityEditable; }
            set { _isEntityEditable = value; }
        }

        /// <summary>
        /// A read-only reference. Content serialization makes the designer write out its
        /// sub-properties. BeforeModifyAction, AfterPersistAction and IsPersistAfterModify steer
        /// EditEntity and the persist methods.
        /// </summary>
        [
        Category("QualaLin"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        TypeConverter(typeof(ExpandableObjectConverter))
        ]
        public DataModifySettings DataModifySettings
        {
            get { return _dataModifySettings; }
        }

        /// <summary>
        /// When false, RefreshEntitySet must be called before EditEntity, otherwise
        /// DoBeforeDataModification throws because no EntitySet is loaded.
        /// </summary>
        [
        Category("QualaLin"),
        DefaultValue(false),
        Description("Controls whether data is loaded when the component initializes. (ie: GetEntitySet event is called.  If set to false, call RefreshEntitySet() manually.)")
        ]
        public bool IsLoadDataOnInitialize
        {
            get { return _isLoadDataOnInitialize; }
            set { _isLoadDataOnInitialize = value; }
        }

        #region QualaLin Properties

        [
        Category("QualaLin"),
        DefaultValue(true),
        Description("Specifies whether to use PluginItem to add a new entity or copy the current entity.")
        ]
        public bool IsUseEditEntityPlugin
        {
            get { return _isUseEditEntityPlugin; }
            set { _isUseEditEntityPlugin = value; }
        }

        [
        Category("QualaLin"),
        DefaultValue(true),
        Description("Specifies whether a currency manager is created internally to manage the position of the current DataRow within EntitySet.DataTable.")
        ]
        public bool IsManageCurrentPosition
        {
            get { return _isManageCurrentPosition; }
            set { _isManageCurrentPosition = value; }
        }

        [
        Category("QualaLin"),
        DefaultValue(true),
        Description("Specifies whether to validate current entity when OK button is pressend on the form associated with edit entity plugin.")
        ]
        public bool IsAutoValidateEntity
        {
            get { return _isAutoValidateEntity; }
            set { _isAutoValidateEntity = value; }
        }

        [
        Category("QualaLin"),
        DefaultValue(true),
        Description("Specifies whether to save pending changes to current entity and update system information if applicable (LastUpdated and LastUpdateBy) when OK button is pressend on the form associated with edit entity plugin.")
        ]
        public bool IsAutoSaveEntityChanges
        {
            get { return _isAutoSaveEntityChanges; }
            set { _isAutoSaveEntityChanges = value; }
        }
        
        [
        Category("QualaLin"),
        DefaultValue(null),
        Description("Specifies the Plugin Item GUID the Framework will call and open when editing the Current Entity.")
        ]
        public string EditEntityPluginGuid
        {
            get { return _editEntityPluginGuid; }
            set { _editEntityPluginGuid = value; }
        }

        [
        Category("QualaLin"),
        DefaultValue(REMOVE_SINGLE_ENTITY_MESSAGE),
        Description("Specifies the message text used when removing an Entity.")
        ]
        public string RemoveSingleEntityMessage
        {
            get { return _removeSingleEntityMessage; }
            set { _removeSingleEntityMessage = value; }
        }

        [
        Category("QualaLin"),
        DefaultValue(REMOVE_MULTIPLE_ENTITY_MESSAGE),
        Description("Specifies the message text used when removing multiple Entities.")
        ]
        public string RemoveMultipleEntityMessage
        {
            get { return _removeMultipleEntityMessage; }
            set { _removeMultipleEntityMessage = value; }
        }
        #endregion QualaLin Properties

        #region Properties
        [
        Browsable(false),
        ]
        public bool IsInitialized
        {
            get { return _isInitialized; }
        }

        [Browsable(false)]
        public EntitySession EntitySession
        {
            get { return _entitySession; }
        }

        /// <summary>
        /// While IsManageCurrentPosition is true, the getter creates a context on first use and the
        /// setter throws. An external context can therefore be assigned only after that flag is
        /// turned off. With the flag off, the getter returns whatever was assigned, possibly null.
        /// </summary>
        [
        Browsable(false)
        ]
        public System.Windows.Forms.BindingContext BindingContext
        {
            get 
            {
                if (_isManageCurrentPosition && _bindingContext == null)
                    _bindingContext = new System.Windows.Forms.BindingContext();
                return _bindingContext;
            }
            set 
            {
                if (_isManageCurrentPosition)
                    throw new ApplicationException("When IsManageCurrentPosition is true, a BindingContext will be created automatically to manage the Current Position.");
                _bindingContext = value; 
            }
        }

        /// <summary>
        /// Indexing the BindingContext by the DataTable returns that table's CurrencyManager. This
        /// needs a loaded EntitySet and a non-null BindingContext.
        /// </summary>
        public System.Windows.Forms.CurrencyManager CurrencyManager
        {
            get { return (CurrencyManager)BindingContext[_entitySet.DataTable]; }
        }

        [
        Browsable(false)
        ]
        public bool HasCurrentEntity
        {
            // This asks the host for its current row on each call, which may also move the
            // CurrencyManager.
            get { return this.CurrentEntity != null; }
        }

        [
        Browsable(false)
        ]
        public Entity CurrentEntity
        {
            // Resolved afresh from the host's current row through the EntitySet indexer on every
            // read. It is independent of the _currentEntity field used during an edit.
            get
            {
                return _entitySet == null ? null : _entitySet[DoGetCurrentDataRow()];
            }
        }

        [
        Browsable(false)
        ]
        public EntitySet EntitySet
        {
            get { return _entitySet; }
        }

        [
        Browsable(false)
        ]
        public Entity[] SelectedEntities
        {
            // Each read asks the host for its selection again. It requires a loaded EntitySet.
            get
            {
                DoGetSelectedEntities();
                return _selectedEntities.Length == 0 ? new Entity[0] : _selectedEntities;
            }
        }

        /// <summary>
        /// This throws until Initialize has supplied a host, so the editor, cursors, document
        /// storage and remove prompts all depend on Initialize.
        /// </summary>
        [
        Browsable(false)
        ]
        private IAppHost AppHost
        {
            get
            {
                if (_appHost == null)
                    throw new ApplicationException("AppHost has not been set.");
                return _appHost;
            }
        }
        #endregion Properties

        #region DoEventHandlers

        /// <summary>
        /// A missing handler is a hard error. When position management is on, a non-null row also
        /// repositions the CurrencyManager, so reading the current row has that side effect.
        /// </summary>
        private System.Data.DataRow DoGetCurrentDataRow()
        {
            if (_getCurrentDataRow != null)
            {
                GetCurrentDataRowEventHandlerArgs args = new GetCurrentDataRowEventHandlerArgs();
                _getCurrentDataRow(this, args);

                if (_isManageCurrentPosition && args.DataRow != null) 
                    SynchronizeCurrencyManagerPositionUsingDataRow(args.DataRow);

                return args.DataRow;
            }
            else
                throw new ApplicationException("GetCurrentDataRow has not been assigned and is required for this component to function.");
        }

        /// <summary>
        /// The position is the row's index in DefaultView, with its sort and filter applied, not
        /// its index in the table. For example, if the view shows rows R3, R1, R2 and the row is
        /// R1, Position becomes 1. A row that the view filters out throws.
        /// </summary>
        private void SynchronizeCurrencyManagerPositionUsingDataRow(System.Data.DataRow aDataRow)
        {
            DataView view = aDataRow.Table.DefaultView;

            for (int i = 0; i < view.Count; ++i)
            {
                if (view[i].Row == aDataRow)
                {
                    this.CurrencyManager.Position = i;
                    return;
                }
            }

            throw new ApplicationException("Was not able to set the position of the current DataRow on the CurrencyManager. DataTable.DefaultView does not contain the current DataRow.");
        }

        /// <summary>
        /// IsSubclassOf matches only derived types, so an instance whose exact type is EntitySql,
        /// as well as a null entity, raises nothing. An Id of zero or below also skips the request.
        /// </summary>
        private void DoSetCurrentDataRow(Entity aEntity, EditMode aEditMode)
        {
            if (_setCurrentDataRow != null && aEntity != null && aEntity.GetType().IsSubclassOf(typeof(EntitySql)))
            {
                if (((EntitySql)aEntity).Id > 0)
                {
                    SetCurrentDataRowEventHandlerArgs args = new SetCurrentDataRowEventHandlerArgs(
                        "Id",
                        ((EntitySql)aEntity).Id,
                        aEditMode);
                    _setCurrentDataRow(this, args);
                }
            }
        }

        /// <summary>
        /// A null result tells DoGetSelectedEntities to fall back to the current row.
        /// </summary>
        private System.Data.DataRow[] DoGetSelectedDataRows()
        {
            if (_getSelectedDataRows != null)
            {
                GetSelectedDataRowsEventHandlerArgs args = new GetSelectedDataRowsEventHandlerArgs();
                _getSelectedDataRows(this, args);
                return args.DataRows;
            }
            else return null;
        }

        /// <summary>
        /// This replaces the set reference. Entities taken from the old set still wrap the old
        /// rows, which is why callers look up _currentEntity again after a reload.
        /// </summary>
        private void DoGetEntitySet()
        {
            if (_getEntitySet != null)
            {
                GetEntitySetEventHandlerArgs args = new GetEntitySetEventHandlerArgs(this.EntitySession);
                _getEntitySet(this, args);

                if (args.EntitySet != null)
                    _entitySet = args.EntitySet;
                else
                    throw new ApplicationException("Entity Set must be assigned inside GetEntitySet event handler.");
            }
            else
                throw new ApplicationException("GetEntitySet has not been assigned and is required for this component to function.");
        }

        /// <summary>
        /// Optional. Without a handler, a refreshed set is loaded but not rebound in the UI.
        /// </summary>
        private void DoBindWithEntitySet()
        {
            if (_bindWithEntitySet != null)
                _bindWithEntitySet(this, new BindWithEntitySetEventHandlerArgs(_entitySet));
        }

        /// <summary>
        /// When the selected rows convert to null, the selection becomes the current entity alone,
        /// giving zero or one element. As a side effect, that fallback also sets _currentEntity.
        /// </summary>
        private void DoGetSelectedEntities()
        {
            System.Data.DataRow[] rows = DoGetSelectedDataRows();
            _selectedEntities = _entitySet.ConvertDataRowsToEntityList(rows);
            if (_selectedEntities == null)
            {
                _currentEntity = _entitySet[DoGetCurrentDataRow()];
                _selectedEntities = _currentEntity == null ? new Entity[0] : new Entity[1] { _currentEntity };
            }
        }

        /// <summary>
        /// A null bookmark is never sent, so a host that returned none from the get request is not
        /// asked to move.
        /// </summary>
        private void DoSetHostControlBookMark(object aBookMark)
        {
            if (_setHostControlBookMark != null && aBookMark != null)
            {
                HostControlBookMarkEventHandlerArgs args = new HostControlBookMarkEventHandlerArgs();
                args.BookMark = aBookMark;
                _setHostControlBookMark(this, args);
            }
        }

        private object DoGetHostControlBookMark()
        {
            if (_getHostControlBookMark != null)
            {
                HostControlBookMarkEventHandlerArgs args = new HostControlBookMarkEventHandlerArgs();
                _getHostControlBookMark(this, args);
                return args.BookMark;
            }

            return null;
        }

        /// <summary>
        /// Only Modified or Unchanged entities are reloaded by Id. Added, Deleted and Detached ones
        /// are left as they are. On failure the error is shown and logged, and _currentEntity
        /// becomes null. EditEntity then skips the edit and returns false.
        /// </summary>
        private void RefreshCurrentEntityIfExists()
        {
            try
            {
                if (_currentEntity != null && 
                   (_currentEntity.State == DataRowState.Modified || _currentEntity.State == DataRowState.Unchanged))
                {
                    // The bookmark is taken before the reload and restored after it, so the host
                    // returns to the same position.
                    object bookMark = DoGetHostControlBookMark();
                    _currentEntity.RefreshById();
                    DoSetHostControlBookMark(bookMark);
                }
            }
            catch (Exception ex)
            {
                AppController.MessageBox.ShowAndLogException(ex);
                _currentEntity = null;
            }
        }
        #endregion DoEventHandlers

        #region Methods

        /// <summary>
        /// The bookmark is read before the set is replaced and reapplied only after the host has
        /// rebound to the new set, so the host can locate it in the new data.
        /// </summary>
        public void RefreshEntitySet()
        {
            object bookMark = DoGetHostControlBookMark();
            DoGetEntitySet();
            DoBindWithEntitySet();
            DoSetHostControlBookMark(bookMark);
        }

        /// <summary>
        /// It resolves the working entity, applies BeforeModifyAction, then creates the new or
        /// copied entity. This order matters, because a set refresh would leave a new row or copy
        /// attached to the discarded set.
        /// </summary>
        private void DoBeforeDataModification(EditMode aEditMode)
        {
            if (_entitySet == null)
                throw new ApplicationException("EntitySet has not been set.  Ensure LoadOnInitialize is set to true or call RefreshEntitySet().");

            // AddNew never asks the host for a row. _currentEntity stays null until the second
            // switch, so a RefreshEntity action does nothing for it.
            _currentEntity = aEditMode == EditMode.AddNew ? null : _entitySet[DoGetCurrentDataRow()];

            switch(this.DataModifySettings.BeforeModifyAction)
            {
                case RefreshActionEnum.None:
                    break;
                case RefreshActionEnum.RefreshEntity:
                    this.RefreshCurrentEntityIfExists();
                    break;
                case RefreshActionEnum.RefreshEntitySet:
                    // For Remove the set is not reloaded, so DoRemoveEntities later maps the
                    // host's selected rows against the same set.
                    if (aEditMode != EditMode.Remove)
                    {
                        this.RefreshEntitySet();

                        // Since an Entity object is just a wrapper around a DataRow, we need to change the Entity references to the new Entity reference after a refresh.
                        if (aEditMode == EditMode.Edit || aEditMode == EditMode.Copy)
                            _currentEntity = _entitySet[DoGetCurrentDataRow()];
                    }
                    break;
                default:
                    break;
            }


            // Edit and Remove keep the entity found above. For Remove it only gates EditEntity:
            // with no current row the remove does not run even when rows are selected.
            switch(aEditMode)
            {
                case EditMode.AddNew:
                    _currentEntity = _entitySet.AddNew();
                    break;
                case EditMode.Copy:
                    if (_currentEntity != null)
                    {
                        _copyFromEntity = _currentEntity;
                        // The source goes to _copyFromEntity and the copy becomes the working
                        // entity that the editor sees.
                        _currentEntity = _currentEntity.Copy(false);
                    }
                    break;
            }
        }

        /// <summary>
        /// A Remove nulls the working entity first. As a result, RefreshEntity has nothing to
        /// reload, no documents are committed and SetCurrentDataRow is not raised.
        /// </summary>
        private void DoAfterPersistChanges(EditMode aEditMode)
        {
            if (aEditMode == EditMode.Remove)
                _currentEntity = null;

            switch (this.DataModifySettings.AfterPersistAction)
            {
                case RefreshActionEnum.None:
                    break;
                case RefreshActionEnum.RefreshEntity:
                    this.RefreshCurrentEntityIfExists();
                    break;
                case RefreshActionEnum.RefreshEntitySet:
                    // The refresh runs before DoSetCurrentDataRow, so the host repositions within
                    // the freshly bound data.
                    this.RefreshEntitySet();
                    break;
                default:
                    break;
            }

            // Each registered storage receives the current entity's row, so _currentEntity must
            // still be set here.
            if (aEditMode != EditMode.Remove)
                CommitAllDocumentsInManagedDocumentStorage();

            DoSetCurrentDataRow(_currentEntity, aEditMode);
        }

        /// <summary>
        /// It raises EditStarted, opens the editor plugin with this integrator, the mode and the
        /// tag, and reads its result. A None or Cancel result reverts the working entity, and it
        /// raises EditFinished. It returns true only when the edit is accepted.
        /// </summary>
        private bool DoEditEntity(EditMode aEditMode)
        {
            NotifyEditStarted(
                aEditMode,
                _currentEntity,
                aEditMode == EditMode.Copy ? _copyFromEntity : null);

            bool isCancel;
            if (this.IsUseEditEntityPlugin)
            {
                // The plugin's return value is cast to DialogResult. Any value other than None or
                // Cancel, such as Yes, counts as OK.
                switch ((DialogResult)AppHost.OpenPluginItem(
                    new Guid(this.EditEntityPluginGuid),
                    new EditEntityParameters(this, aEditMode, _objectTag)))
                {
                    case DialogResult.None:
                        ClearManagedDocumentStorage();
                        isCancel = true;
                        break;
                    case DialogResult.Cancel:
                        // None and Cancel both throw away attached document storages, so they are
                        // not committed after a later save.
                        ClearManagedDocumentStorage();
                        isCancel = true;
                        break;
                    case DialogResult.OK:
                    default:
                        isCancel = false;
                        break;
                }
            }
            else
                isCancel = false;

            // Cancelling reverts the working entity's pending changes through CancelEntityEdit
            // before EditFinished reports the cancellation.
            if (isCancel)
                CancelEntityEdit();

            NotifyEditFinished(
                aEditMode,
                _currentEntity,
                isCancel);

            return !isCancel;
        }

        /// <summary>
        /// An empty selection returns false without asking the user. Otherwise one confirmation
        /// covers the whole selection, and each entity is deleted in turn with its own EditStarted
        /// and EditFinished pair.
        /// </summary>
        private bool DoRemoveEntities()
        {
            this.DoGetSelectedEntities();
            if (_selectedEntities.Length == 0)
                return false;

            IWin32Window owner = null;

            if (AppHost.SelectedPluginItem != null &&
                new PluginItemCategoryType(AppHost.SelectedPluginItem.Category).IsModalForm)
            {
                owner = AppHost.SelectedPluginItem.PluggableObject.ParentForm;
            }


            // Answering No cancels. For example, three selected rows show the multiple-entity
            // text, and one selected row shows the single-entity text.
            bool isCancel = AppController.MessageBox.ShowQuestion(
                _selectedEntities.Length > 1 ? RemoveMultipleEntityMessage : RemoveSingleEntityMessage) == QualaLinDialogResult.No;

            if (!isCancel)
            {
                NotifyMultipleRemoveStarted();
                try
                {
                    foreach (Entity entity in _selectedEntities)
                    {
                        NotifyEditStarted(EditMode.Remove, entity);

                        entity.Delete();

                        NotifyEditFinished(
                            EditMode.Remove,
                            entity,
                            false);
                    }
                }
                finally
                {
                    // Because this is in finally, MultipleRemoveFinished fires even when a Delete
                    // throws partway through the list.
                    NotifyMultipleRemoveFinished();
                }
            }
            // Even on cancel this makes the following persist pass true to
            // EntitySet.PersistChanges. EditEntity restores the earlier value in its finally
            // block.
            this.IsAutoValidateEntity = false;

            return !isCancel;
        }

        /// <summary>
        /// Handlers start from Cancel false and a null tag. Without a handler the tag is reset to
        /// null, so a tag from an earlier edit never reaches the next editor.
        /// </summary>
        private bool EditCancelled(EditMode aEditMode)
        {
            if (_editStarting != null)
            {
                EditStartingEventHandlerArgs args = new EditStartingEventHandlerArgs(
                    aEditMode,
                    false,
                    null);

                _editStarting(this, args);

                _objectTag = args.ObjectTag;
                return args.Cancel;
            }
            else
            {
                _objectTag = null;
                return false;
            }
        }

        private void NotifyEditStarted(EditMode aEditMode, Entity aEntity)
        {
            NotifyEditStarted(aEditMode, aEntity, null);
        }

        private void NotifyEditStarted(EditMode aEditMode, Entity aCurrentEntity, Entity aCopyFromEntity)
        {
            if (_editStarted != null)
                _editStarted(
                    this,
                    new EditStartedEventHandlerArgs(aEditMode, aCurrentEntity, aCopyFromEntity));
        }

        private void NotifyEditFinished(EditMode aEditMode, Entity aEntity, bool aIsEditCancelled)
        {
            if (_editFinished != null)
                _editFinished(
                    this,
                    new EditFinishedEventHandlerArgs(aEditMode, aEntity, aIsEditCancelled));
        }

        private void NotifyPersistChangesStarted()
        {
            if (_persistChangesStarted != null)
                _persistChangesStarted(this, EventArgs.Empty);
        }

        private void NotifyPersistChangesFinished(bool aIsPersistChangesFailed)
        {
            if (_persistChangesFinished != null)
                _persistChangesFinished(
                    this,
                    new PersistChangesFinishedEventHandlerArgs(aIsPersistChangesFailed));
        }

        /// <summary>
        /// These delegates take no arguments, so handlers receive no sender.
        /// </summary>
        private void NotifyMultipleRemoveStarted()
        {
            if (_multipleRemoveStarted != null)
                _multipleRemoveStarted();
        }

        private void NotifyMultipleRemoveFinished()
        {
            if (_multipleRemoveFinished != null)
                _multipleRemoveFinished();
        }
        #endregion Methods

        #region Document Storage
        /// <summary>
        /// This requires Initialize, because it reads AppHost. The storage is bound to the current
        /// entity's row, or to null when there is no working entity, as happens before
        /// DoBeforeDataModification.
        /// </summary>
        public void AddToManagedDocumentStorage(IEntityDocumentStorage aDocumentStorage)
        {
            if (_managedDocumentStorage == null)
                _managedDocumentStorage = new List<IEntityDocumentStorage>();
            
            aDocumentStorage.Initialize(
                AppHost, 
                _currentEntity == null ? null : _currentEntity.SourceDataRow);

            _managedDocumentStorage.Add(aDocumentStorage);
        }

        /// <summary>
        /// None and Cancel results call this, and callers may call it too. The commit path never
        /// empties the list.
        /// </summary>
        public void ClearManagedDocumentStorage()
        {
            if (_managedDocumentStorage != null)
                _managedDocumentStorage.Clear();
        }

        /// <summary>
        /// One failing storage does not stop the others. Its exception is recorded on the current
        /// entity, and the loop continues.
        /// </summary>
        private void CommitAllDocumentsInManagedDocumentStorage()
        {
            if (_managedDocumentStorage != null)
            {
                foreach (IEntityDocumentStorage documentStorage in _managedDocumentStorage)
                {
                    try
                    {
                        documentStorage.CommitChanges(_currentEntity.SourceDataRow);
                    }
                    catch(Exception ex)
                    {
                        _currentEntity.RecordException(ex);
                    }
                }
            }
        }

        #endregion Document Storage

        /// <summary>
        /// The flag is set before any loading. A load here fills the set without taking a bookmark
        /// and without raising BindWithEntitySet.
        /// </summary>
        public void Initialize(IAppHost aAppHost, EntitySession aEntitySession)
        {
            _isInitialized = true;
            _appHost = aAppHost;
            _entitySession = aEntitySession;

            if (_isLoadDataOnInitialize)
                DoGetEntitySet();
        }

        /// <summary>
        /// It returns true when the edit or remove was accepted. When EditStarting cancels, or no
        /// working entity results, it returns false and nothing is persisted.
        /// </summary>
        public bool EditEntity(EditMode aEditMode)
        {
            if (EditCancelled(aEditMode))
                return false;

            bool isPersistChanges = false;

            DoBeforeDataModification(aEditMode);

            // The working entity is null, for example, when the host has no current row for Edit,
            // Copy or Remove, or when a RefreshEntity reload failed.
            if (_currentEntity != null)
            {
                // Due to the flow of the edit entity, if editing entity is turned off, we will stop validation.
                bool isAutoValidateEntity = IsAutoValidateEntity;

                try
                {
                    // This is cleared before the editor opens, so only a persist made during this
                    // edit suppresses the automatic one below.
                    _isPersisted = false;

                    isPersistChanges = aEditMode == EditMode.Remove ? DoRemoveEntities() : DoEditEntity(aEditMode);

                    // Persistence runs only when the edit was accepted, IsPersistAfterModify is on
                    // and nothing was persisted while the editor was open.
                    if (isPersistChanges && 
                        this.DataModifySettings.IsPersistAfterModify &&
                        !_isPersisted)
                    {
                        PersistEntityChanges(aEditMode);
                    }
                }
                finally
                {
                    // This puts back the value taken before the edit, undoing the switch-off done
                    // by DoRemoveEntities even if an exception escapes.
                    IsAutoValidateEntity = isAutoValidateEntity;
                }

                // The working entity is dropped so that later calls such as CancelEntityEdit
                // cannot act on a finished edit.
                _currentEntity = null;
            }
            else
            {
                isPersistChanges = false;
            }

            return isPersistChanges;
        }

        /// <summary>
        /// The wait cursor is restored in finally. If PersistChanges throws, the exception
        /// propagates before the finished event, the warning and the persisted flag. Otherwise,
        /// failures are detected through HasErrors.
        /// </summary>
        private void DoPersistChanges()
        {
            NotifyPersistChangesStarted();

            Cursor originalCursor = AppHost.OwnerForm.Cursor;
            AppHost.OwnerForm.Cursor = Cursors.WaitCursor;
            try
            {
                _entitySet.PersistChanges(!IsAutoValidateEntity);
            }
            finally
            {
                AppHost.OwnerForm.Cursor = originalCursor;
            }

            bool isPersistChangesFailed = _entitySet.HasErrors;

            NotifyPersistChangesFinished(isPersistChangesFailed);

            if (isPersistChangesFailed)
                AppController.MessageBox.ShowWarning(_entitySet.GetErrorsMessage());

            // This is set even when errors were found, so EditEntity still skips its own persist
            // after a failed save made inside the editor.
            _isPersisted = true;
        }

        /// <summary>
        /// This sets the field directly and does not restore it, so later persists pass true as
        /// well unless an EditEntity call restores the previous value. After saving, only a
        /// RefreshEntitySet setting causes a reload. No documents are committed and the host is not
        /// repositioned.
        /// </summary>
        public void PersistChanges()
        {
            _isAutoValidateEntity = false;
            DoPersistChanges();
            if (this.DataModifySettings.AfterPersistAction == RefreshActionEnum.RefreshEntitySet)
                RefreshEntitySet();
        }

        /// <summary>
        /// The after-persist steps (refresh, document commit, repositioning) run only when the save
        /// left no errors.
        /// </summary>
        public void PersistEntityChanges(EditMode aEditMode)
        {
            DoPersistChanges();
            if (!_entitySet.HasErrors)
                DoAfterPersistChanges(aEditMode);
        }

        /// <summary>
        /// This reverts pending changes in the whole set, whereas CancelEntityEdit reverts only the
        /// working entity.
        /// </summary>
        public void CancelChanges()
        {
            _entitySet.CancelChanges();
        }

        public void CancelEntityEdit()
        {
            CheckIfCurrentEntityAssigned();
            _currentEntity.CancelChanges();
        }

        /// <summary>
        /// EndCurrentEdit pushes pending values from controls bound through this CurrencyManager
        /// into the current row. A working entity must exist.
        /// </summary>
        public void FinishEntityEdit()
        {
            CheckIfCurrentEntityAssigned();
            CurrencyManager.EndCurrentEdit();
        }

        /// <summary>
        /// A working entity must exist, but the whole set is validated. For example, an error on a
        /// different row still makes this return false.
        /// </summary>
        public bool IsEntityValid(bool aIsShowWarningMessage)
        {
            string errorsMessage = String.Empty;
            CheckIfCurrentEntityAssigned();
            _entitySet.Validate();

            if (_entitySet.HasErrors)
            {
                if (aIsShowWarningMessage)
                    AppController.MessageBox.ShowWarning(_entitySet.GetErrorsMessage());
                return false;
            }
            else
                return true;
        }

        private void CheckIfCurrentEntityAssigned()
        {
            if (_currentEntity == null)
                throw new ApplicationException("Current Entity has not been assigned. (ie: null).");
        }

        #region Static Methods
        /// <summary>
        /// This builds a throwaway integrator around one entity. Its events return the entity's own
        /// set and row, so CurrentEntity resolves back to that entity, refreshes are disabled and
        /// persisting follows aIsEntityEditable. It returns EditEntity's result and is disposed
        /// afterwards.
        /// </summary>
        public static bool ShowEntityEditor(
            IAppHost aAppHost, 
            string aPluginEditorGuid, 
            Entity aEntity, 
            bool aIsEntityEditable)
        {
            using (BusinessObjectIntegrator entityEditor = new BusinessObjectIntegrator())
            {
                entityEditor.EditEntityPluginGuid = aPluginEditorGuid;
                entityEditor.DataModifySettings.IsPersistAfterModify = aIsEntityEditable;
                entityEditor.DataModifySettings.BeforeModifyAction = RefreshActionEnum.None;
                entityEditor.DataModifySettings.AfterPersistAction = RefreshActionEnum.None;
                entityEditor.IsLoadDataOnInitialize = true;
                entityEditor.IsEntityEditable = aIsEntityEditable;
                entityEditor.GetEntitySet += new GetEntitySetEventHandler((object aSender, GetEntitySetEventHandlerArgs aGetEntitySetEventHandlerArgs) 
                    => aGetEntitySetEventHandlerArgs.EntitySet = aEntity.EntitySet);
                entityEditor.GetCurrentDataRow+=new GetCurrentDataRowEventHandler((object aSender, GetCurrentDataRowEventHandlerArgs aGetCurrentDataRowEventHandlerArgs) 
                    => aGetCurrentDataRowEventHandlerArgs.DataRow = aEntity.SourceDataRow);
              
                // Position management is still on, so the entity's row must be visible in its
                // table's DefaultView, or reading the current row throws.
                entityEditor.Initialize(aAppHost, null);

                return entityEditor.EditEntity(EditMode.Edit);
            }
        }
        #endregion Static Methods
    }
}
