/*
 * Shows layout definitions in an upper grid and the presentations of the focused definition in a
 * lower grid, with both grids bound to one database session. When the control is shown, and when
 * the database picker changes, SelectCurrentDatabase stores the plugin host's session as the
 * target session, initializes both grids against it and records the database name. Moving focus to
 * another definition row refreshes the presentation grid, whose GetData reads that definition's
 * Presentations. The migrate button passes the session and the selected definitions to another
 * plugin item, then reloads the definitions grid.
 */
using System;
using System.Windows.Forms;
using QualaLin.BusinessObjects.General;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Controls;
using ConnectionStringParser = QualaLin.NonVisual.Support.ConnectionStringParser;
using AppController = QualaLin.NonVisual.Support.AppController;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.Visual.Controls;
using QualaLin.Visual.Core;
using Entity = QualaLin.NonVisual.Data.BusinessObjects.Entity;
using EntityManager = QualaLin.NonVisual.Data.BusinessObjects.EntityManager;
using QualaLin.NonVisual.Data.Utils;
using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Plugins.SystemPlugin
{

   public partial class PucLayoutManager : PluggableUserControlBase
   {

      /// <summary>
      /// Both grids load and save through this session; replacing it through TargetLayoutSession
      /// closes the previous one.
      /// </summary>
      private DatabaseSession _targetLayoutSession; 
      private readonly Guid LAYOUT_MIGRATION_PLUGIN = new Guid("d25dc264-26b1-4e88-b8ce-badfb08e6b2d");
      private string _currentDatabase; 
      private StringManager _stringManager;
      /// <summary>
      /// Becomes true after the first InitializeGrids, so the grid layout XML from resources is
      /// applied once, while Initialize runs again on every database selection.
      /// </summary>
      private bool _isGridLayoutsInitialized;

 
      // *****************************************************************************************************
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      // *****************************************************************************************************
      private DatabaseSession TargetLayoutSession
      {
         get { return _targetLayoutSession; }
         // Closes the session being replaced before storing the new one; assigning the same
         // instance again leaves the session in use open.
         set
         {
            if (_targetLayoutSession != null && _targetLayoutSession != value)
               _targetLayoutSession.Close();
            _targetLayoutSession = value;
         }
      }

      // *****************************************************************************************************
      private LayoutDefinition CurrentDefinition
      {
         // Null when no definition row is current; the cast relies on gridDefinitions holding only
         // what LayoutDefinitionManager.GetAll returns.
         get { return (LayoutDefinition) gridDefinitions.GridEntityEditSupport.CurrentEntity; }
      }

      // *****************************************************************************************************
      public PucLayoutManager()
      {
         InitializeComponent();
         _stringManager = new StringManager(this);
      }

      // *****************************************************************************************************
      private void PucLayoutManager_Showing(object aSender)
      {
         ConnectionStringParser lConnectionStringParser = new ConnectionStringParser(AppController.ConnectionString());
         // Passes an empty name, so every showing resets the recorded database and rebinds the
         // grids to the host's session, whatever was picked earlier.
         SelectCurrentDatabase(string.Empty);
         // gridPresentations has IsLoadDataOnInitialize set to false, so its rows are loaded here,
         // after SelectCurrentDatabase has initialized it.
         this.gridPresentations.RefreshData();
      }

      // *****************************************************************************************************
      private void InitializeGrids()
      {
         // Both grids are re-initialized with the current target session on every call, so a new
         // session replaces the one they used before.
         gridPresentations.Initialize(AppHost, TargetLayoutSession);
         gridDefinitions.Initialize(AppHost, TargetLayoutSession);
         if (!_isGridLayoutsInitialized)
         {
            gridDefinitions.GridLayoutXml = _stringManager.GetManifestResourceString("Layouts.LayoutManager.DefinitionsGridLayout.xml");
            gridPresentations.GridLayoutXml = _stringManager.GetManifestResourceString("Layouts.LayoutManager.PresentationsGridLayout.xml");
            _isGridLayoutsInitialized = true;
         }

         // Shows the category Name for each stored LayoutCategoryId, because lkpLayoutCategory
         // stores Id as its value and displays Name.
         gridPresentations.BindColumnEditor(gridRepository, "LayoutCategoryId", lkpLayoutCategory, LayoutCategory.DataTable);
      }

      // *****************************************************************************************************
      private void PucLayoutManager_Unloading(object aSender)
      {
      }

      // *****************************************************************************************************
      private void PopulateDatabaseControl()
      {
         // Each database's Name is both the text shown in the picker and the value it stores.
         using (SchemaServer lServer = new SchemaServer(AppController.ActiveApplication.DatabaseServer))
            lkpDatabase.DataSource = lServer.Databases;
      }

      // *****************************************************************************************************
      private void lkpDatabase_EditValueChanging(object sender, ChangingEventArgs e)
      {
      }

      // *****************************************************************************************************
      private void barEditItemDatabase_EditValueChanged(object sender, EventArgs e)
      {
         // EditValue is null until a database is chosen, which is passed on as an empty name.
         SelectCurrentDatabase(Convert.ToString(barEditItemDatabase.EditValue));
      }

      // *****************************************************************************************************
      private void SelectCurrentDatabase(string aDatabase)
      {
         // If the host returns a different instance than before, the TargetLayoutSession setter
         // closes the old session.
         TargetLayoutSession = PluginHost.DatabaseSession;
         InitializeGrids();
         _currentDatabase = aDatabase;
      }

      // *****************************************************************************************************
      private void gridDefinitions_GetData(object aSender, GetDataEventHandlerArgs aEventArgs)
      {
         // Loads every layout definition through the session the grid supplies.
         aEventArgs.EntitySet = new LayoutDefinitionManager(aEventArgs.EntitySession).GetAll();
      }

      private void gridDefinitions_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
      {
         // Prevent refresh of gridPresentations while at design-time
         if (PluginItem.State == PluginItemState.Active)
            gridPresentations.RefreshData();
      }

      private void gridPresentations_GetData(object aSender, GetDataEventHandlerArgs aEventArgs)
      {
         // With no focused definition the grid gets an empty set, so it shows no rows instead of
         // the presentations of a definition that is no longer focused.
         if (gridDefinitions.HasFocusedRow && CurrentDefinition != null)
            aEventArgs.EntitySet = CurrentDefinition.Presentations;
         else
            aEventArgs.EntitySet = new LayoutDefinitionManager(aEventArgs.EntitySession).BlankEntitySet;
      }

      private void gridPresentations_GridEntityEditSupport_EditStarting(object aSender, EditStartingEventHandlerArgs aEditStartingEventHandlerArgs)
      {
         // The presentation editor receives the focused definition through ObjectTag; it is null
         // when no definition is current.
         aEditStartingEventHandlerArgs.ObjectTag = CurrentDefinition;
      }

      private void barButtonMigrate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
      {
         Entity[] lDefinitions = gridDefinitions.GridEntityEditSupport.SelectedEntities;

         // For this one-dimensional array GetLength(0) equals Length; with zero selected rows only
         // a warning is shown and no plugin is opened.
         if (lDefinitions.GetLength(0) == 0)
            AppController.MessageBox.ShowWarning(_stringManager.GetString("Message.NoDefinitionsSelected"));
         else
         {
            // The migration plugin receives two arguments in this order: the target session, then
            // the array of selected definitions.
            AppHost.OpenPluginItem(LAYOUT_MIGRATION_PLUGIN, new object[] { TargetLayoutSession, lDefinitions});
            gridDefinitions.RefreshData();
         }
      }

 
   }
}
