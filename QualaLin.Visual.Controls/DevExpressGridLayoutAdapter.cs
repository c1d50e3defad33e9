using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraExport;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Design;
using DevExpress.XtraGrid.Export;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraPrinting;

using QualaLin.NonVisual.Support;
using QualaLin.Visual.Core;

namespace QualaLin.Visual.Controls
{
    #region DevExpressGridLayoutAdapter class

    /// <summary>
    /// Layout Adapter for a DevExpress grid.
    /// </summary>
    [ToolboxBitmap(typeof (DevExpressGridLayoutAdapter), "LayoutServices.LayoutAdapter.DevExpressGridLayoutAdapter.bmp"), 
    ToolboxItem(false), DefaultProperty("DevExpressGrid")]
    public sealed class DevExpressGridLayoutAdapter : WinControlLayoutAdapterBase
    {
        #region Declarations

        private static readonly RepositoryItemQualaLinCheckEdit _qualaLinCheckEditRepositoryItem = new RepositoryItemQualaLinCheckEdit();
        private static readonly RepositoryItemQualaLinTextEdit _qualaLinTextEditRepositoryItem = new RepositoryItemQualaLinTextEdit();
        private static readonly RepositoryItemQualaLinDateEdit _qualaLinDateEditRepositoryItem = new RepositoryItemQualaLinDateEdit();

        private DevExpressGridSearchSupport _searchSupport = null;
        private GridCustomSummaryCalculatorCollection _customSummaryCalculators = new GridCustomSummaryCalculatorCollection();
        private BandedGridColumn[] _gridColumns;
        private BandedGridColumn[] _visibleColumns;
        private int _visibleColumnCount;
        private DevExpress.XtraGrid.GridControl _gridControlAdaptee;
        private DevExpress.XtraGrid.Views.Base.ColumnView _columnView;
        private DevExpress.XtraGrid.Views.Grid.GridView _gridView;
        private AdvBandedGridView _bandedGridView;
        private bool _isAllowInPlaceEditing;

        #endregion

        #region Constructor(s)
        
        /// <summary>
        /// Creates an instance of the DevExpressGridAdapter class.
        /// </summary>
        /// <param name="container">An IContainer object to which this object will add itself.</param>
        /// <exception cref="System.ArgumentNullException">
        /// Parameter container must be a valid object.
        /// </exception>
        public DevExpressGridLayoutAdapter(IContainer container)
            : base(container)
        {
        }

        /// <summary>
        /// Creates an instance of the DevExpressGridAdapter class.
        /// </summary>
        public DevExpressGridLayoutAdapter()
        {
        }

        #endregion

        #region Method | Event (They "re so close without they really are the same) | HandleDataBindingError

        /// <summary>
        /// Handles the situation when data binding to the grid generates an exception.
        /// </summary>
        /// <param name="aBindingException">The main exception raised by binding operation.</param>
        /// <remarks>
        /// The data source is cleared so the error is not triggered again, and the user is warned.
        /// </remarks>
        protected override void HandleDataBindingError(Exception aBindingException)
        {
            // The data source is cleared before the warning is shown. The faulty binding then
            // cannot raise the error again while the message is open.
            this.Adaptee.DataSource = null;

            string message = string.Format("A problem occured showing data in the grid. If you have defined custom fields, correct the definition and resave the layout. {0}{0}Message Detail: {0} {1} ", Environment.NewLine, aBindingException.Message);

            AppController.MessageBox.ShowWarning(message);
        }

        #endregion

        #region Property | ColumnViewSortExpression

        /// <summary>
        /// Gets the column names involved in the current grid sorting
        /// scheme as a string-based sort expression.
        /// </summary>
        public string ColumnViewSortExpression
        {
            get 
            {
                string sortExpression = string.Empty;
                // Sorted columns are joined with commas in sort order, and descending ones get "
                // DESC". For example, Name,Date DESC.
                foreach( BandedGridColumn sortedColumn in this.BandedGridView.SortedColumns )
                    sortExpression += string.Format("{0}{1}{2}", (sortExpression==string.Empty ? string.Empty : ","), sortedColumn.FieldName, sortedColumn.SortOrder==DevExpress.Data.ColumnSortOrder.Descending ? " DESC" : string.Empty );
                return sortExpression;
            }
        }

        #endregion

        #region Method | AddCustomFieldsToControl

        /// <summary>
        /// Attaches custom fields to the grid columns.
        /// </summary>
        protected override void AddCustomFieldsToControl()
        {
            this.SynchronizeColumnView(null, this.CustomFields, false);
        }

        #endregion

        #region Method | SynchronizeColumnView

        /// <summary>
        /// Method appends or retreives grid columns based on the inputs defined.
        /// </summary>
        /// <param name="aRegularColumnsDataTable">The DataTable instance containing column attributes that define the Layout.</param>
        /// <param name="aCustomColumnsDataTable">The DataTable instance containing column attributes that define the Layout.</param>
        /// <param name="aIsShowSpecifiedColumnsOnly">used only when rows exist in aRegularColumnsDataTable, and shows only specified columns when true.</param>
        public void SynchronizeColumnView(DataTable aRegularColumnsDataTable, DataTable aCustomColumnsDataTable, bool aIsShowSpecifiedColumnsOnly)
        {
            //if both tables are null, then nothing to do. Leave calle with grid as is.

            if( aRegularColumnsDataTable == null && ( aCustomColumnsDataTable == null || aCustomColumnsDataTable.Rows.Count == 0 ) )
                return;

            BandedGridColumn qualalinGridColumn;

            BandedGridView gridView = this.BandedGridView;
            ArrayList specifiedColumns = new ArrayList();
            // The summary collection is reached through the first column. When the view has no
            // columns it is null, and both BeginUpdate and EndUpdate are skipped for it.
            GridSummaryItemCollection gridSummaryItemCollectionGroupSummary = gridView.Columns.Count == 0 ? null : gridView.Columns[0].SummaryItem.Collection;

            if( gridSummaryItemCollectionGroupSummary != null )
                gridSummaryItemCollectionGroupSummary.BeginUpdate();

            gridView.GroupSummary.BeginUpdate();
            this.BeginUpdate();
      
            try
            {
                //clear out all existing group summary items that are invalid

                for( int summaryIndex = gridView.GroupSummary.Count-1; summaryIndex >= 0; summaryIndex-- )
                {
                    GridSummaryItem gridCurrentSummaryItem = gridView.GroupSummary[summaryIndex];
                    if( gridView.Columns[gridCurrentSummaryItem.FieldName] == null )
                        gridView.GroupSummary.RemoveAt( summaryIndex );                    
                }

                DataRow currentRow;

                if( aRegularColumnsDataTable != null )
                {
                    foreach( DataRow dataRow in QualaLin.NonVisual.Support.Support.SelectRows(aRegularColumnsDataTable, DataViewRowState.CurrentRows) )
                    {
                        currentRow = dataRow;

                        // Only rows marked visible are synchronized. Hidden definitions do not
                        // create or update columns. When aIsShowSpecifiedColumnsOnly is set, those
                        // columns are hidden in the next step.
                        if( (bool) (currentRow["IsVisible"]) == true )
                            specifiedColumns.Add( this.SynchronizeColumn(currentRow) );
                    }
                }

                if( aCustomColumnsDataTable != null )
                {
                    foreach( DataRow dataRow in QualaLin.NonVisual.Support.Support.SelectRows(aCustomColumnsDataTable, DataViewRowState.CurrentRows) )
                    {
                        currentRow = dataRow;

                        if( (bool) (currentRow["IsVisible"]) == true )
                            specifiedColumns.Add( this.SynchronizeColumn(currentRow) );
                    }
                }
      
                // A column hidden here keeps its definition, only its VisibleIndex is set to -1.
                // The column is removed only if its field is missing from the data table in the
                // next step.
                if( aIsShowSpecifiedColumnsOnly )
                {
                    //hide all columns that are not specified to be visible
                    foreach( BandedGridColumn gridColumn in gridView.Columns )
                    {
                        if( specifiedColumns.Contains(gridColumn) == false )
                            gridColumn.VisibleIndex = -1;
                    }
                }

                DataTable dataTable = DataSourceAsDataTable;

                if( dataTable != null ) 
                {
                    //check for column existence, as some may have been removed from the view
                    for( int columnIndex = gridView.Columns.Count-1; columnIndex >= 0; columnIndex-- )
                    {
                        qualalinGridColumn = gridView.Columns[columnIndex];
                        if( dataTable.Columns[qualalinGridColumn.FieldName] == null )
                            gridView.Columns.RemoveAt(columnIndex);
                    }
                }
            }
            finally
            {
                //restore that model looks and close off the method
                gridView.GroupSummary.EndUpdate();

                // The calls are closed in the reverse order of their Begin calls, and the
                // adapter's own update ends last.
                if( gridSummaryItemCollectionGroupSummary != null )
                    gridSummaryItemCollectionGroupSummary.EndUpdate();

                this.EndUpdate();
            }
        }

        #region Method | ConvertAlignmentFromQualaLin2DevExpress

        /// <summary>
        /// Converts an alignment from QualaLin to DevExpress grid.
        /// </summary>
        /// <param name="aAlignment">Desired alignment in QualaLin.</param>
        /// <returns>Returns the corresponding alignment in DevExpress grid.</returns>
        private HorzAlignment ConvertAlignmentFromQualaLin2DevExpress(HorizontalAlignmentTypeEnum aAlignment)
        {
            switch( aAlignment )
            {
                case HorizontalAlignmentTypeEnum.Near:
                    return HorzAlignment.Near;
                case HorizontalAlignmentTypeEnum.Far:
                    return HorzAlignment.Far;
                case HorizontalAlignmentTypeEnum.Center:
                    return HorzAlignment.Center;
                default:
                    throw new ApplicationException("Could not convert from alignment from QualaLin to DevExpress using an unsupported alignment.");
            }
        }

        #endregion

        /// <summary>
        /// Updates a single gridview column based on the data 
        /// in a DataRow known to be part of this view.
        /// </summary>
        /// <param name="aColumnInfo">DataRow containing column information.</param>
        /// <returns>Returns the GridColumn corresponding to the field in the active grid.</returns>
        public BandedGridColumn SynchronizeColumn(DataRow aColumnInfo)
        {
            BandedGridView gridView = this.BandedGridView;
        
            string fieldName, shortCaption, displayFormat;
            fieldName = (string) aColumnInfo["Name"];
            shortCaption = (string) aColumnInfo["ShortCaption"];
            displayFormat = Convert.ToString( aColumnInfo["DisplayFormat"] );
            bool isVisible = (bool) aColumnInfo["IsVisible"];
            HorzAlignment grdAlignment = ConvertAlignmentFromQualaLin2DevExpress( (HorizontalAlignmentTypeEnum) aColumnInfo["HorizontalAlignmentId"] );
            SummaryItemType summaryType = (SummaryItemType) aColumnInfo["SummaryItemTypeId"];
            FormatType formatType = (FormatType) aColumnInfo["FormatTypeId"];
            // A stored format such as N2 becomes the composite pattern {0:N2}. An empty value
            // leaves the summary unformatted.
            string summaryDisplayFormat = aColumnInfo["SummaryItemDisplayFormat"].ToString() != string.Empty ? "{0:" + (string)aColumnInfo["SummaryItemDisplayFormat"] + "}" : string.Empty;

            BandedGridColumn gridColumn = gridView.Columns[fieldName];
            if( gridColumn == null )
                gridColumn = gridView.Columns.Add();

            // DevExpress stops displaying columns that have no owner band when the view has bands
            if (gridColumn.OwnerBand == null && gridView.Bands.Count > 0)
                gridColumn.OwnerBand = gridView.Bands[0];
            
            gridColumn.FieldName = fieldName;
            gridColumn.Caption = shortCaption;
            gridColumn.DisplayFormat.FormatType = formatType;
            gridColumn.DisplayFormat.FormatString = displayFormat;
            gridColumn.Name = "col" + fieldName;                        
            gridColumn.AppearanceHeader.TextOptions.HAlignment = grdAlignment;
            gridColumn.AppearanceCell.TextOptions.HAlignment = grdAlignment;
      
            // Grouped columns are always given VisibleIndex -1, even when marked visible. The
            // grouping panel shows them, and they are not shown again as data columns.
            if( isVisible && !gridView.GroupedColumns.Contains( gridColumn ) )
            {
                // Only a column that is currently hidden gets a new position, at the end of the
                // visible list. A column already visible keeps its place.
                if( gridColumn.VisibleIndex <= -1 )
                    gridColumn.VisibleIndex = gridView.VisibleColumns.Count;
            }
            else
                gridColumn.VisibleIndex = -1;

            // Summaries are only attached to columns that end up visible. Hidden or unsummarized
            // columns have their footer item cleared and their group summary removed, so no stale
            // totals stay behind.
            if( gridColumn.VisibleIndex >= 0 && summaryType != SummaryItemType.None )
                AddFooterAndGroupSummary( fieldName, summaryType, summaryDisplayFormat );
            else
            {
                gridColumn.SummaryItem.SummaryType = SummaryItemType.None;
                gridColumn.SummaryItem.DisplayFormat = null;
                gridColumn.SummaryItem.FieldName = string.Empty;
                if( gridView.GroupSummary[fieldName] != null )
                    gridView.GroupSummary.Remove( gridView.GroupSummary[fieldName] );
            }

            return gridColumn;
        }

        #endregion

        #region Method | AddGridColumnToControl (two variants)

        /// <summary>
        /// Calls the appropriate Add linkage method on the grid control to add a column into the view.
        /// </summary>
        /// <param name="aGridColumn"></param>
        public void AddGridColumnToControl(GridColumn aGridColumn)
        {
            if( aGridColumn != null )
            {
                this.BandedGridView.Columns.Add( aGridColumn );
                this.EnsureGridColumnHasAnOwnerBand( aGridColumn );
            }
        }

        /// <summary>
        /// Calls the appropriate Add linkage method on the grid control to add a column into the view.
        /// </summary>
        /// <param name="aFieldName">Name of the field, a string.</param>
        public void AddGridColumnToControl(string aFieldName)
        {
            if( aFieldName != null )
                this.EnsureGridColumnHasAnOwnerBand(this.GridView.Columns.AddField(aFieldName));
        }

        #region Method | EnsureGridColumnHasAnOwnerBand

        /// <summary>
        /// Makes sure that a grid column is attached to a band.
        /// </summary>
        /// <param name="aGridColumn">An instance of a GridColumn.</param>
        private void EnsureGridColumnHasAnOwnerBand(GridColumn aGridColumn)
        {
            if( aGridColumn is BandedGridColumn && this.BandedGridView.Bands.Count > 0 )
                ((BandedGridColumn) aGridColumn).OwnerBand = this.BandedGridView.Bands[0];
        }

        #endregion

        #endregion

        #region Method | ShowCustomFieldsForm

        /// <summary>
        /// Presents the Custom Fields form for this grid control.
        /// </summary>
        public override void ShowCustomFieldsForm()
        {
            FrmCustomFields.ShowForm( this.Adaptee, ref _customFields, GetAvailableColumnsCollection(), true );
        }

        #region Method | GetAvailableColumnsCollection

        /// <summary>
        /// Returns an instance of the standard .net collection containing name and value pairs, with name corresponding to the field name, and value being what the column will show in the grid
        /// </summary>
        /// <returns>An instance of the standard .net framework class NameValueCollection type.</returns>
        private NameValueCollection GetAvailableColumnsCollection()
        {
            NameValueCollection nvpColl = new NameValueCollection();
            foreach( BandedGridColumn column in this.BandedGridView.Columns )
                     nvpColl[column.FieldName] = column.Caption;
            return nvpColl;
        }
        #endregion

        #endregion

        #region Property | Adaptee

        /// <summary>
        /// Gets The DevExpress.XtraGrid.GridControl adaptee for the class.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DevExpress.XtraGrid.GridControl Adaptee
        {
            get
            {
                // The cast adaptee is cached the first time it is read. A grid assigned later
                // through DevExpressGrid is not picked up by this property.
                if(_gridControlAdaptee == null)
                    _gridControlAdaptee = (DevExpress.XtraGrid.GridControl)_adaptee;
                return _gridControlAdaptee;
            }
        }
        #endregion

        #region Property | DevExpressGrid

        /// <summary>
        /// Sets or gets the adaptee instance. Required for deserialization support.
        /// </summary>
        [Category("QualaLin"), Description("DevExpress grid control.")]
        public DevExpress.XtraGrid.GridControl DevExpressGrid
        {
            get
            {
                return (DevExpress.XtraGrid.GridControl)_adaptee;
            }
            set
            {
                if( _adaptee == value )
                    return;
                
                _adaptee = value;
            }
        }

        #endregion

        #region Property | GridHitInfo

        /// <summary>
        /// Gets the GridHitInfo instance representing hit test information under the mouse cursor.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]      
        public GridHitInfo GridHitInfo
        {
            get
            {
                if(this.ColumnView is AdvBandedGridView)
                {
                    Point pt = Adaptee.PointToClient(Control.MousePosition);
                    return ((BandedGridView)this.BandedGridView).CalcHitInfo( pt );
                }
                return null;
            }
        }

        #endregion

        #region Method(s) | Event(s) | DoBeginUpdate, DoEndUpdate

        /// <summary>
        /// Prevents the dataset from changing and the layout from modifying.
        /// </summary>
        protected override void DoBeginUpdate()
        {
            this.Adaptee.BeginUpdate();
        }

        /// <summary>
        /// Allows the dataset to change and the layout to modify.
        /// </summary>
        protected override void DoEndUpdate()
        {
            this.Adaptee.EndUpdate();
        }
        #endregion

        #region Method(s) | Event(s) | BeginningUpdate, EndingUpdate
        protected override void BeginningUpdate()
        {
            // There is odd behaviour around here when custom summaries are used, in that it wipes them when performing batched grid
            // operations.

            foreach(GridCustomSummaryCalculatorBase summaryCalculator in CustomSummaryCalculators)
                summaryCalculator.DetachFromGridView();
        }

        protected override void EndingUpdate()
        {
            foreach(GridCustomSummaryCalculatorBase summaryCalculator in CustomSummaryCalculators)
                summaryCalculator.AttachTo(this.GridView,false);

            // Reattaching alone does not recompute the totals. UpdateSummary refreshes the footer
            // and group values for the rebuilt calculators.
            this.GridView.UpdateSummary();
        }
        #endregion

        #region Method | AfterInitialize, AssignQualaLinRepositoryItemsToEditorlessColumns

        /// <summary>
        /// Perform additional operations once the grid has been initialized.
        /// </summary>
        public override void AfterInitialize()
        {
            this.EnsureFocusedRowChangedEventSubscriptionExists();
        }

        /// <summary>
        /// Ensures all appropriate columns have an editor.
        /// </summary>
        private void AssignQualaLinRepositoryItemsToEditorlessColumns()
        {
            if( this.DataSource == null || this.DataSourceAsDataTable == null ) 
                return;

            DataColumnCollection dataColumnCollection = this.DataSourceAsDataTable.Columns;

            this.BeginUpdate();
            
            try
            {
                DataColumn dataColumn;

                //cycle through all columns to be displayed in the grid control
                foreach( GridColumn gridColumn in GridView.Columns )
                {
                    if( gridColumn.ColumnEdit!=null )
                        continue;

                    dataColumn = dataColumnCollection[gridColumn.FieldName];

                    if( dataColumn==null )
                        continue;

                    // The editors are shared static instances, used by every adapter. Only
                    // Boolean, DateTime and String columns without an editor are given one.
                    if( dataColumn.DataType == System.Type.GetType("System.Boolean") )
                        gridColumn.ColumnEdit = _qualaLinCheckEditRepositoryItem;
                    else if( dataColumn.DataType == System.Type.GetType("System.DateTime") )
                        gridColumn.ColumnEdit = _qualaLinDateEditRepositoryItem;
                    else if( dataColumn.DataType == System.Type.GetType("System.String") )
                        gridColumn.ColumnEdit = _qualaLinTextEditRepositoryItem;
                }
            }
            finally
            {
                this.EndUpdate();
            }
        }

        #endregion

        #region Method | Show GroupPanel, Bands, AutoFilter

        /// <summary>
        /// Shows or hids the standard DevExpress GroupPanel.
        /// </summary>
        /// <param name="aIsShowGroupPanel">True to show the Group Panel, False to hide it.</param>
        public override void ShowGroupPanel(bool aIsShowGroupPanel)
        {
            if(this.ColumnView is AdvBandedGridView)
                this.BandedGridView.OptionsView.ShowGroupPanel = aIsShowGroupPanel;
        }

        /// <summary>
        /// Shows or hids the standard DevExpress Banded Columns.
        /// </summary>
        /// <param name="aIsShowBands">True to show the Banded Columns, False to hide it.</param>
        public override void ShowBands(bool aIsShowBands)
        {
            if(this.ColumnView is AdvBandedGridView)
                this.BandedGridView.OptionsView.ShowBands = aIsShowBands;
        }

        /// <summary>
        /// Shows or hids the standard DevExpress AutoFilter facility.
        /// </summary>
        /// <param name="aIsShowAutoFilter">True to show the Auto Filter, False to hide it.</param>
        public override void ShowAutoFilter(bool aIsShowAutoFilter)
        {
            if(this.ColumnView is AdvBandedGridView)
            {
                this.BandedGridView.OptionsCustomization.AllowFilter = aIsShowAutoFilter;
                this.BandedGridView.OptionsView.ShowFilterPanelMode = aIsShowAutoFilter ? ShowFilterPanelMode.ShowAlways : ShowFilterPanelMode.Never;
            }
        }
        #endregion

        #region Method | ExpandAllDetailViews
        public override void ExpandAllDetailViews(bool aIsExpand)
        {
            this.BandedGridView.BeginUpdate();

            try
            {
                ExpandAllDetailViews(this.BandedGridView, aIsExpand);
            }
            finally
            {
                this.BandedGridView.EndUpdate();
            }
        }

        private void ExpandAllDetailViews(AdvBandedGridView aGridView, bool aIsExpand)
        {
            // Only data-row handles are walked, starting at zero. Each expanded detail is visited
            // recursively, but only when it is an advanced banded view; other view types are
            // expanded and then left alone.
            for (int masterRowHandle = 0; masterRowHandle < aGridView.DataRowCount; masterRowHandle++) 
            {
                if( aGridView.IsMasterRow(masterRowHandle) ) 
                {
                    aGridView.SetMasterRowExpanded(masterRowHandle, aIsExpand);

                    // The detail view only exists once its master row is expanded, which is why
                    // the expand call must come first.
                    BaseView detailView = aGridView.GetDetailView(masterRowHandle, 0) as BaseView;

                    if(detailView is AdvBandedGridView)
                        ExpandAllDetailViews((AdvBandedGridView)detailView, aIsExpand);
                }
            }
        }
        #endregion

        #region Method | AddFooterAndGroupSummary
        /// <summary>
        /// Adds a SummaryField to both footer and group summary of the grid.
        /// </summary>
        /// <param name="aSummaryField">The name of the field to summarize.</param>
        /// <param name="aSummaryItemType">The type of aggregation to perform, Sum, Min etc.</param>
        /// <param name="aDisplayFormat">The format of the summary.</param>
        public override void AddFooterAndGroupSummary(string aSummaryField, SummaryItemType aSummaryItemType, string aDisplayFormat)
        {
            AddFooterSummary( aSummaryField,  aSummaryItemType,  aDisplayFormat);
            AddGroupSummary( aSummaryField,  aSummaryItemType,  aDisplayFormat);
        }
        #endregion

        #region Method | AddGroupSummary
        /// <summary>
        /// Adds a SummaryField to group summary of the grid.
        /// </summary>
        /// <param name="aSummaryField">The name of the field to summarize.</param>
        /// <param name="aSummaryItemType">The type of aggregation to perform, Sum, Min etc.</param>
        /// <param name="aDisplayFormat">The format of the summary.</param>
        public override void AddGroupSummary(string aSummaryField, SummaryItemType aSummaryItemType, string aDisplayFormat)
        {
            // A field with no matching column is skipped without a word. The Tag keeps the field
            // name on the group item.
            if(this.BandedGridView.Columns[aSummaryField] != null)
            {
                GridGroupSummaryItem groupSummaryItem = this.BandedGridView.GroupSummary.Add(aSummaryItemType, aSummaryField, this.BandedGridView.Columns[aSummaryField]);
                groupSummaryItem.DisplayFormat = aDisplayFormat;
                groupSummaryItem.Tag = aSummaryField;                
            }
        }
        #endregion

        #region Method | AddFooterSummary
        /// <summary>
        /// Adds a SummaryField to footer summary of the grid.
        /// </summary>
        /// <param name="aSummaryField">The name of the field to summarize.</param>
        /// <param name="aSummaryItemType">The type of aggregation to perform, Sum, Min etc.</param>
        /// <param name="aDisplayFormat">The format of the summary.</param>
        public override void AddFooterSummary(string aSummaryField, SummaryItemType aSummaryItemType, string aDisplayFormat)
        {
            // A footer summary is useless when the footer is hidden, so adding one turns the
            // footer on.
            if(!this.BandedGridView.OptionsView.ShowFooter)
                this.BandedGridView.OptionsView.ShowFooter = true;

            if(this.BandedGridView.Columns[aSummaryField] != null)
            {
                GridSummaryItem footerSummaryItem = this.BandedGridView.Columns[aSummaryField].SummaryItem;
                footerSummaryItem.FieldName = aSummaryField;
                footerSummaryItem.SummaryType = aSummaryItemType;
                footerSummaryItem.DisplayFormat = aDisplayFormat;
            }
        }
        #endregion

        #region Method | AddSummaryItems
        /// <summary>
        /// Adds summary items to a grid. Can be used to specify the summary items once the columns are already in the gridcontrol and avoid re-adding them.
        /// </summary>
        /// <param name="aSummaryItemInfoList">List of GridSummaryItemInfo defining the summaries to add.</param>
        /// <param name="aItemType">Type of Summaries to add to the grid. Footer, Group or Both</param>
        public override void AddSummaryItems(System.Collections.Generic.List<GridSummaryItemInfo> aSummaryItemInfoList, GridSummaryItemInfoType aItemType)
        {
            this.BandedGridView.BeginSummaryUpdate();
            try
            {
                foreach(GridSummaryItemInfo summaryItemInfo in aSummaryItemInfoList)
                {
                    switch(aItemType)
                    {
                        case GridSummaryItemInfoType.All:
                            AddFooterAndGroupSummary(summaryItemInfo.FieldName,summaryItemInfo.SummaryItemType, summaryItemInfo.DisplayFormat);
                            break;
                        case GridSummaryItemInfoType.Footer:
                            AddFooterSummary(summaryItemInfo.FieldName,summaryItemInfo.SummaryItemType, summaryItemInfo.DisplayFormat);
                            break;
                        case GridSummaryItemInfoType.Group:
                            AddGroupSummary(summaryItemInfo.FieldName,summaryItemInfo.SummaryItemType, summaryItemInfo.DisplayFormat);
                            break;
                        default:
                            throw new ApplicationException("Un-supported GridSummaryItemType. Cannot add summary items.");
                    }
                }
            }
            finally
            {
                this.BandedGridView.EndSummaryUpdate();
            }
        }
        #endregion

        #region Method | ExpandGroupRowsToLevel
        /// <summary>
        /// Expands all the (group) rows down to the defined level.
        /// </summary>
        /// <param name="aExpandToLevel">The level to expand the group rows to.</param>
        public void ExpandGroupRowsToLevel(int aExpandToLevel)
        {
            this.BeginUpdate();
            try
            {
                // Every group is collapsed first, so the result depends only on aExpandToLevel.
                // Group handles start at -1 and count down. For example, with level 2, groups at
                // levels 0 and 1 are opened.
                this.GridView.CollapseAllGroups();
                for(int rowHandle = -1; GridView.IsValidRowHandle(rowHandle); rowHandle--)
                {
                    if( GridView.GetRowLevel(rowHandle) < aExpandToLevel )
                        GridView.SetRowExpanded(rowHandle, true, false);
                }
            }
            finally
            {
                this.EndUpdate();
            }
        }

        #endregion

        #region Events | Published
        //the sender's id is returned for the events triggered, as it was not clear to which grid the event
        //was pertaining when multiple DevExpress grids exist on a parent form.

        #region Event | FocusedRowChanged

        // This workaround for the shortcoming of DevExpress events is needed because DevExpress 
        // blocks the FocusedRowChanged event under combinations of circumstances that are not
        // documented in their help file / online knowledge base.

        // Because when we hook to the event, if it is not allowed to fire, then we sometimes get unexpected behaviour 
        // on the calling panel, some functionality goes missing. So we need to conditionally handle the delegate event callback method 
        // so that when our code dictates the need for rebinding / re-initializing the relevant call path, then we handle both event
        // signals (the good type and the bad type)

        /// <summary>
        /// Subscribe to either one of two events to get notified about focused row changes
        /// </summary>
        /// <remarks>
        /// Eg. EndUserFocusedRowChangedOrRefresh and AdapteeFocusedRowChangedOrRefresh
        /// </remarks>
        [Category("QualaLin"), Description("Event is fired after the focused row of the grid changes or in response to a refresh operation.")]
        public event FocusedRowChangedEventHandler EndUserFocusedRowChangedOrRefresh
        {
            add { this._endUserFocusedRowChangedOrRefresh += value; }
            remove { this._endUserFocusedRowChangedOrRefresh -= value; }
        }

        /// <summary>
        /// This is the custom delegate defined for the EndUserFocusedRowChangedOrRefresh event.
        /// </summary>
        private FocusedRowChangedEventHandler _endUserFocusedRowChangedOrRefresh;

        private void DoEndUserFocusedRowChangedOrRefresh(int aPreviousFocusedRowHandle, int aFocusedRowHandle)
        {
            if( _endUserFocusedRowChangedOrRefresh != null )
                _endUserFocusedRowChangedOrRefresh( this.Adaptee, new FocusedRowChangedEventArgs(aPreviousFocusedRowHandle, aFocusedRowHandle) );
        }

        [Category("QualaLin"), Description("Event is fired after the focused row of the grid changes or in response to a refresh operation.")]
        public event FocusedRowChangedEventHandler AdapteeFocusedRowChangedOrRefresh
        {
            add { this._adapteeFocusedRowChangedOrRefresh += value; }
            remove { this._adapteeFocusedRowChangedOrRefresh -= value; }
        }

        private FocusedRowChangedEventHandler _adapteeFocusedRowChangedOrRefresh;

        /// <summary>
        /// Raises the AdapteeFocusedRowChangedOrRefresh event.
        /// </summary>
        private void DoAdapteeFocusedRowChangedOrRefresh(int aPreviousFocusedRowHandle, int aFocusedRowHandle)
        {
            if( _adapteeFocusedRowChangedOrRefresh != null )
                _adapteeFocusedRowChangedOrRefresh( this.Adaptee, new FocusedRowChangedEventArgs(aPreviousFocusedRowHandle, aFocusedRowHandle) );
        }

        /// <summary>
        /// The custom event handling for firing both end user and refresh operations on row changed, should
        /// be fired in the one event to stop mess in the handling code inside the DevExpressGridLayoutAdapter class.
        /// </summary>
        protected override void RaiseFocusedRowChangedEvent(int aPreviousPosition, int aPosition)
        {
            // The handle sent to both events is the view's current focused row handle, not
            // aPosition. Listeners can therefore receive group-row handles, which are negative.
            int dataRowHandle = this.BookMark;

            //while scrolling with multi-select on, keep only the focused row selected
            if(this.BandedGridView.OptionsSelection.MultiSelect && this.BandedGridView.State == BandedGridState.Scrolling)
            {
                this.BandedGridView.BeginSelection();
                try
                {
                    this.BandedGridView.ClearSelection();
                }
                finally
                {
                    // The focused row is reselected inside the finally block, so it stays selected
                    // even if ClearSelection throws. EndSelection then repaints once.
                    this.BandedGridView.SelectRow(dataRowHandle);
                    this.BandedGridView.EndSelection();
                }
            }

            // The adaptee event is always raised before the end-user event. Listeners that depend
            // on one running first rely on this order.
            DoAdapteeFocusedRowChangedOrRefresh(aPreviousPosition, dataRowHandle);

            DoEndUserFocusedRowChangedOrRefresh(aPreviousPosition, dataRowHandle);
        }

        #region Method | GridView_FocusedRowChanged
        // This method may fail and simply not get called, but we have to connect to it because there are many different
        // circumstances when DevExpress will block it from firing at all.
        private void GridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // false is passed here. Only the handle comes from DevExpress; whatever
            // DoFocusedRowChanged then does is decided in the base class.
            DoFocusedRowChanged( e.FocusedRowHandle, false );
        }

        /// <summary>
        /// Subscribe method to ensure that proper subscription exists to the GridView_FocusedRowChanged method when needed.
        /// </summary>
        private void EnsureFocusedRowChangedEventSubscriptionExists()
        {
            // The handler is removed before it is added, so repeated AfterInitialize calls leave
            // exactly one subscription. Otherwise each call would add another copy of the handler.
            this.BandedGridView.FocusedRowChanged -= new FocusedRowChangedEventHandler( GridView_FocusedRowChanged );
            this.BandedGridView.FocusedRowChanged += new FocusedRowChangedEventHandler( GridView_FocusedRowChanged );
        }
        #endregion

        #endregion

        #region Event | FocusedColumnChanged

        /// <summary>
        /// DevExpress event redirect. No mods needed...
        /// </summary>
        [Browsable(true), Category("QualaLin")]
        public event DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler FocusedColumnChanged
        {
            add{ this.ColumnView.FocusedColumnChanged += value; }
            remove { this.ColumnView.FocusedColumnChanged -= value; }
        }

        #endregion

        #endregion

        #region Method | GetVisibleColumns

        /// <summary>
        /// Gets the visible columns of the banded grid view.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BandedGridColumn[] VisibleColumns
        {
            get{ return GetVisibleColumns( this.BandedGridView ); }
        }

        /// <summary>
        /// Get list of visible columns defined for a banded grid view
        /// </summary>
        /// <param name="aGridView">The grid view providing column members</param>
        /// <returns>Returns a collection of visible columns</returns>
        public BandedGridColumn[] GetVisibleColumns(BandedGridView aGridView)
        {
            bool isIncludePreviewColumn = false;
            
            ArrayList tmpCols = new ArrayList();
            
            // The preview field's column is included only when preview is on and the column is
            // hidden. In that case its text appears as the preview row.
            BandedGridColumn previewColumn = aGridView.Columns[aGridView.PreviewFieldName];
            
            if( previewColumn != null )
                isIncludePreviewColumn = aGridView.OptionsView.ShowPreview && previewColumn.VisibleIndex == -1;

            // account for explicitly grouped columns.
            foreach( BandedGridColumn tGridColumn in aGridView.GroupedColumns )
                tmpCols.Add( tGridColumn );            
            
            foreach( BandedGridColumn tGridColumn in aGridView.VisibleColumns )
            {
                if( tGridColumn.GroupIndex != -1 )
                    continue;

                if( tGridColumn.VisibleIndex <= -1 )
                    continue;

                GridBand owningBand = tGridColumn.OwnerBand;
                // Columns in a hidden band, or with no band, are not really shown and are left
                // out.
                if( owningBand == null || owningBand.ReallyVisible == false ) 
                    continue;

                tmpCols.Add( tGridColumn );
            }

            if( isIncludePreviewColumn )
                tmpCols.Add( previewColumn );

            // The result is never null; when there are no columns it is an empty array.
            return tmpCols.Count > 0 ? (BandedGridColumn[] ) tmpCols.ToArray(typeof(BandedGridColumn)) : new BandedGridColumn[0];
        }
        #endregion

        #region Property ( (ReadonlOnly) ) | ColumnView

        /// <summary>
        /// Gets the grids default column view.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public DevExpress.XtraGrid.Views.Base.ColumnView ColumnView
        {
            get
            {
                // The view is cached after the first read, so replacing DefaultView later is not
                // seen by this property.
                if(_columnView == null)
                    _columnView = (DevExpress.XtraGrid.Views.Base.ColumnView)(DevExpress.XtraGrid.Views.Base.ColumnView)Adaptee.DefaultView;
                return _columnView;
            }
        }
        #endregion

        #region Property | GridView

        /// <summary>
        /// Gets the grids default view.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public DevExpress.XtraGrid.Views.Grid.GridView GridView
        {
            get
            {
                if( _gridView == null )
                    _gridView = (DevExpress.XtraGrid.Views.Grid.GridView)(GridView)Adaptee.DefaultView;
                return _gridView;
            }
        }
        #endregion

        #region Property | BandedGridView

        /// <summary>
        /// Gets the grids default advanced banded view.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public AdvBandedGridView BandedGridView
        {
            get
            {
                if( _bandedGridView == null )
                    _bandedGridView = (DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)(BandedGridView)Adaptee.DefaultView;
                return _bandedGridView;
            }
        }
        #endregion
        
        #region Method | GetDataRowByRowHandle, Property | HasFocusedRow, FocusedDataRow
        /// <summary>
        /// Gets the DataRow of the focused row, or null if the focused row is not part of a known DataSource.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataRow FocusedDataRow
        {
            get
            {
                return GetDataRowByRowHandle(this.BandedGridView.FocusedRowHandle);
            }
        }

        /// <summary>
        /// Determines whether there is a focused row for the bound view.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasFocusedRow
        {
            get
            {
                return IsDataRowHandleValid(this.BandedGridView.FocusedRowHandle);
            }
        }

        /// <summary>
        /// Checks if the row handle is valid.
        /// </summary>
        /// <param name="aRowHandle">The row handle to check.</param>
        /// <returns>Returns Ture if it is valid, false otherwise.</returns>
        private bool IsDataRowHandleValid(int aRowHandle)
        {
            // Group rows, the auto-filter row and invalid handles are all rejected here. Only
            // these can yield a DataRow.
            return this.BandedGridView.IsGroupRow( aRowHandle )==false &&
                this.BandedGridView.IsFilterRow(aRowHandle)==false &&
                this.BandedGridView.IsValidRowHandle(aRowHandle);
        }

        /// <summary>
        /// Returns the DataRow corresponding to the value supplied.
        /// </summary>
        /// <param name="aRowHandle">Gets the DataRow for the specified index in the GridControl.</param>
        /// <returns>Returns the corresponding columnView DataRow if it exists, or null if the row is not part of a known DataSource.</returns>
        public DataRow GetDataRowByRowHandle(int aRowHandle)
        {
            if(!IsDataRowHandleValid(aRowHandle))
                return null;

            return this.BandedGridView.GetDataRow( aRowHandle );
        }
        #endregion

        #region Method | MakeRowVisible
        private void MakeRowVisible(int aRowHandle)
        {
            // Setting the focus comes first. The view is then scrolled only when the row is
            // hidden, so a row already on screen stays where it is.
            this.BandedGridView.FocusedRowHandle = aRowHandle;

            // Returns element visibility state
            if( this.BandedGridView.IsRowVisible(aRowHandle) == RowVisibleState.Hidden )	       
                this.BandedGridView.MakeRowVisible(aRowHandle, false);

        }

        /// <summary>
        /// Works in conjunction with GetRowHandleByColumnValue( fieldName, fieldValue ) 
        /// below, to scroll to a row in the grid based on field and value options.
        /// </summary>
        /// <param name="aColumnFieldName">The field </param>
        /// <param name="aFieldValue">The matching value</param>
        public void MakeRowVisible(string aColumnFieldName, object aFieldValue)
        {
            int dataRowHandle = GetRowHandleByColumnValue(aColumnFieldName, aFieldValue);
            if( IsDataRowHandleValid(dataRowHandle) )
                MakeRowVisible(dataRowHandle);
        }
        #endregion

        #region Method | MakeFocusedRowVisible

        /// <summary>
        /// Makes sure that the focused row is visible.
        /// </summary>
        public void MakeFocusedRowVisible()
        {
            if(this.HasFocusedRow)
                MakeRowVisible(this.ColumnView.FocusedRowHandle);
        }

        #endregion

        #region Method | GetRowHandleByColumnValue
        /// <summary>
        /// Provides a wrapper method used to search the layouts known data records to determine if there
        /// is an matching grid record with a known field value.
        /// </summary>
        /// <param name="aColumnFieldName">The field name, as used in the grid layout description</param>
        /// <param name="aFieldValue">The field value being seeked.</param>
        /// <returns>-999999 if not found, else, the corresponding data row id</returns>
        public int GetRowHandleByColumnValue(string aColumnFieldName, object aFieldValue)
        {
            // -999999 means no match. Callers test the result with IsDataRowHandleValid and not
            // with a comparison against -1.
            int matchingRowHandle = -999999; // if we return that in the below, then it means miss or not found. 

            // For views that are not advanced banded views, the sentinel is always returned.
            if(this.Adaptee.DefaultView is AdvBandedGridView)
            {
                // object types are generic so we can search based on strings, dates etc.
                BandedGridColumnCollection colCollection = this.BandedGridView.Columns;

                BandedGridColumn searchColumn = null;

                // The column name is compared without regard to case. A name that matches no
                // column throws, while a value that matches no row returns the sentinel.
                for(int i=0; i < colCollection.Count; i++)
                    if(string.Compare(colCollection[i].FieldName, aColumnFieldName, true)==0)
                    {
                        searchColumn = colCollection[i];
                        break;
                    }

                if(searchColumn==null)              
                    throw new ApplicationException(string.Format("Column [{0}] does not exist in the grid layout.", aColumnFieldName));
                
                for(int i=0; i < this.BandedGridView.DataRowCount; i++)
                {
                    // The loop runs through data-row handles 0 to DataRowCount-1, so group rows
                    // are never matched. Equals compares type as well as value, so an int 5 does
                    // not match a long 5.
                    object dataType = this.BandedGridView.GetRowCellValue(i, searchColumn);
                    
                    if(dataType==null)/*bad data*/ 
                        continue;

                    if(dataType.Equals( aFieldValue ))    
                        return i;
                }
            }

            return  matchingRowHandle;
        }
        #endregion

        #region Property | SelectedDataRows
        /// <summary>
        /// Gets the DataRows that comprise the selected rows of the grid.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]        
        public DataRow[] SelectedDataRows
        {
            get
            {
                int[] selectedRows = SelectedRowHandles;
                ArrayList dataRows = new ArrayList();
                // The property is read a second time here, and the null test is made on that
                // second read. The getter never returns null, so this branch always runs. An empty
                // selection gives an empty array, not null.
                if(SelectedRowHandles != null)
                {
                    foreach(int rowHandle in selectedRows)
                    {
                        DataRow dataRow = GetDataRowByRowHandle(rowHandle);
                        if(dataRow != null)
                            dataRows.Add(dataRow);
                    }
                    return (DataRow[])dataRows.ToArray(typeof(DataRow));
                }
                return null;
            }
        }
        #endregion

        #region Property | SelectedRowHandles
        private bool ShouldSerializeSelectedRowHandles() { return false; }
        
        /// <summary>
        /// Gets or sets the selected rows of the grid as defined by their rowhandles. Setting the array
        /// of selected rows clears the current selection and replaces with the supplied rowhandles.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int[] SelectedRowHandles
		{
			get
			{
                if( this.BandedGridView.SelectedRowsCount > 0 )
				    return this.BandedGridView.GetSelectedRows();
                else
                {
					// With nothing selected, the focused row stands in for the selection, but only
					// when it is a data row. A negative group-row handle, or an index past the
					// end, gives an empty array.
					if ( this.ColumnView.RowCount > 0 && this.ColumnView.FocusedRowHandle >= 0 && this.ColumnView.FocusedRowHandle < this.ColumnView.RowCount )
						return new int[]{ this.ColumnView.FocusedRowHandle };
                    else
                        return  new int[0];
                }
			}
			set
			{
				// Selection changes are batched inside a layout update. EndSelection runs before
				// DoEndUpdate, which is the reverse of the order they were begun in.
				this.DoBeginUpdate();
				this.ColumnView.BeginSelection();

                try
				{
					this.BandedGridView.ClearSelection();
					// The incoming array is enumerated, so passing null throws after the selection
					// has already been cleared. The finally block still ends the selection and the
					// update.
					foreach( int rowHandle in value )
                        this.BandedGridView.SelectRow(rowHandle);
				}
				finally
				{
					this.ColumnView.EndSelection();
					this.DoEndUpdate();
				}
			}
        }
        #endregion

        #region Property | CurrentRow
        private bool ShouldSerializeBookMark() { return false; }
        /// <summary>
        ///  Gets or sets the current row in a grid.
        ///   Does not help because does not take into account envelopes in grid like groups.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(-999999)]
        public int BookMark
        {
            get
            {
                return this.ColumnView.FocusedRowHandle;
            }
            set
            {
                this.ColumnView.FocusedRowHandle = value;               
            }
        }
        #endregion

        #region Method | DoCheckLayoutIntregrity

        /// <summary>
        /// Performs a post reading layout integrity check to ensure integrity
        /// of the layout as defined in the prospectively loaded stream.
        /// </summary>
        protected override void DoCheckLayoutIntregrity()
        {  
            StringBuilder aMessage = new StringBuilder();
            foreach(DevExpress.XtraGrid.Columns.GridColumn column in ((DevExpress.XtraGrid.Views.Grid.GridView)Adaptee.DefaultView).Columns)
            {
                if(column.FieldName != string.Empty && column.SummaryItem != null && column.SummaryItem.FieldName != string.Empty)
                    if(string.Compare(column.SummaryItem.FieldName, column.FieldName , true) != 0)
                        aMessage.AppendLine(string.Format("Invalid layout definition. Field '{0}' uses a summary for a different field '{1}'.", column.FieldName, column.SummaryItem.FieldName));
            }      
      
            if(aMessage.Length > 0)
                AppController.MessageBox.ShowWarning(aMessage.ToString());
        }
        #endregion

        #region Method | InferLayoutFromDataSource
        /// <summary>
        /// Primes the grid to display information from the related datasource.
        /// </summary>
        public override void InferLayoutFromDataSource()
        {
            // Columns are created from the data source before the batch update begins. The loop
            // below then adjusts every generated column.
            this.Adaptee.DefaultView.PopulateColumns();
            this.Adaptee.DefaultView.BeginUpdate();
            
            try
            {
                if( this.Adaptee.DataSource is System.Data.DataTable )
                {
                    //default to left align
                    DataTable aSourceTable = (DataTable)this.Adaptee.DataSource;
                    
                    DataColumn aDataColumn;
                    
                    foreach( DevExpress.XtraGrid.Columns.GridColumn aGridColumn in ((DevExpress.XtraGrid.Views.Grid.GridView)(DevExpress.XtraGrid.Views.Grid.GridView)Adaptee.DefaultView).Columns )
                    {                        
                        // PopulateColumns has just built these columns from this same table, so
                        // every field is expected to resolve. If a column does not resolve,
                        // aDataColumn is null and DataType throws.
                        aDataColumn = aSourceTable.Columns[aGridColumn.FieldName];
                        
                        if( aDataColumn.DataType == System.Type.GetType("System.Boolean") )
                            aGridColumn.AppearanceHeader.TextOptions.HAlignment = aGridColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        else if( aDataColumn.DataType != System.Type.GetType("System.String") && aDataColumn.DataType != System.Type.GetType("System.DateTime") )
                            aGridColumn.AppearanceHeader.TextOptions.HAlignment = aGridColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;

                        //boolean
                        if( aDataColumn.DataType == System.Type.GetType("System.Boolean") )
                        {
                            if( aGridColumn.Caption.StartsWith("Is") )
                                aGridColumn.Caption = aGridColumn.Caption.Substring(2, aGridColumn.Caption.Length - 2) + "?";
                        }
                        else if( aDataColumn.DataType == System.Type.GetType("System.Int32") || aDataColumn.DataType == System.Type.GetType("System.Int64") )
                        {
                            // Integer columns whose caption ends in "Id" keep plain formatting.
                            // Thousands separators would make an identifier such as 1,234 look
                            // like an amount.
                            if( aGridColumn.Caption.EndsWith("Id") == false )
                            {
                                aGridColumn.DisplayFormat.FormatType = FormatType.Numeric;
                                // "#,#" shows zero as an empty string, not 0.
                                aGridColumn.DisplayFormat.FormatString = "#,#";
                            }
                        }
                        else if( aDataColumn.DataType == System.Type.GetType("System.Decimal") || aDataColumn.DataType == System.Type.GetType("System.Single")
                            || aDataColumn.DataType == System.Type.GetType("System.Float") || aDataColumn.DataType == System.Type.GetType("System.Double") )
                        {
                            aGridColumn.DisplayFormat.FormatType = FormatType.Numeric;
                            // This custom format drops trailing zeros, so 12.50 shows as 12.5, and
                            // a zero value shows as empty.
                            aGridColumn.DisplayFormat.FormatString = "#,#.##";
                        }
                        else if( aDataColumn.DataType == System.Type.GetType("System.DateTime") )
                        {
                            aGridColumn.DisplayFormat.FormatType = FormatType.DateTime;
                            aGridColumn.DisplayFormat.FormatString = "d";

                        }
                        aGridColumn.Caption = QualaLin.NonVisual.Support.Utils.ConvertToHumanReadable( aGridColumn.Caption );
                        switch(aGridColumn.FieldName)
                        {
                            case "LastUpdated":
                                aGridColumn.Visible = false;
                                aGridColumn.Caption = "Updated";
                                break;
                            case "LastUpdatedBy":
                                aGridColumn.Visible = false;
                                aGridColumn.Caption = "Updated By";
                                break;
                            case "Id":
                                aGridColumn.Visible = false;
                                break;
                        }
                        if( aGridColumn.FieldName.EndsWith("Percent") )
                        {
                            aGridColumn.DisplayFormat.FormatType = FormatType.Numeric;
                            // This has three sections: positive, negative and zero. The zero
                            // section is empty, so 0 percent shows as blank, and 12.5 shows as
                            // 12.5%.
                            aGridColumn.DisplayFormat.FormatString = @"#,#.##\%;-#,#.##\%;";
                            // The Percent replacement runs after ConvertToHumanReadable, so it is
                            // applied to the reworded caption.
                            aGridColumn.Caption = aGridColumn.Caption.Replace("Percent","%");
                        }
                    }
                }
            }
            finally
            {
                this.Adaptee.DefaultView.EndUpdate();
            }
        }
        #endregion

        #region Property | AdapteeLayoutXml
        ///<summary>
        /// Method sets or gets an Xml stream representing a layout description.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string AdapteeLayoutXml
        {
            get
            {
                return DevExpressGridConversionSupport.GetLayoutAsXmlString( this.BandedGridView );
            }
            set
            {
                // Null or empty XML leaves the current layout as it is instead of resetting it.
                if( value != string.Empty && value != null )
                    DevExpressGridConversionSupport.RestoreLayoutAndPreserveAppearance( this.BandedGridView , value );
            }
        }

        private bool ShouldSerializeAdapteeLayoutXml() { return false; }

        #endregion

        #region Method | LoadLayoutFromXml, SaveLayoutToXml, 

        ///<summary>
        /// Loads a layout from Xml to replace the notion of a layout for the grid.
        /// </summary>
        /// <param name="aXmlLayoutFile">The full path the the Xml layout file.</param>      
        public override void LoadLayoutFromXml(string aXmlLayoutFile)
        {
            // When the layout file does not exist, a default layout is built from the data source.
            if(System.IO.File.Exists(aXmlLayoutFile))
                this.Adaptee.DefaultView.RestoreLayoutFromXml(aXmlLayoutFile, DevExpressGridConversionSupport.LayoutRestoreOptions);
            else
                this.InferLayoutFromDataSource();
        }
        #endregion

        #region Method | SaveLayoutToXml
        ///<summary>
        /// Saves a layout from as Xml.
        /// </summary>
        /// <param name="aXmlLayoutFile">The full path to where the layout should be saved.</param>
        public override void SaveLayoutToXml(string aXmlLayoutFile)
        {
            this.Adaptee.DefaultView.SaveLayoutToXml(aXmlLayoutFile, DevExpressGridConversionSupport.LayoutSaveOptions);
        }
        #endregion
        
        #region Method | EditLayout
        ///<summary>
        /// Loads the grids embedded layout designed from the Adaptee.
        /// </summary>
        public override void EditLayout()
        {
            using( DevExpress.XtraGrid.Design.frmDesigner gridDesignerForm = new DevExpress.XtraGrid.Design.frmDesigner() )
            {
                // The designer form needs a site to work at run time. One is attached before
                // InitGrid, and grid editing defaults are applied again after the form closes.
                Adaptee.Site = new DevExpressComponentSiteForRunTime( Adaptee );
                gridDesignerForm.ShowInTaskbar = false;
                gridDesignerForm.InitGrid( Adaptee );
                gridDesignerForm.ShowDialog( AppHost != null ? AppHost.OwnerForm : null);
                ApplyGridEditDefaultsAndStyles();
            }
        }
        #endregion

        #region Property | AdapteeDataSource

        /// <summary>
        /// Sets or gets the grids data source.
        /// </summary>
        public override object AdapteeDataSource
        {
            get{ return this.Adaptee.DataSource; }
            set{ this.Adaptee.DataSource = value; }
        }
        #endregion

        #region Method | RefreshData, AfterLoadData, AddMissingFieldsFromDataSourceToLayout

        /// <summary>
        /// Refreshes the grid data source while preserving scroll position.
        /// </summary>
        public override void RefreshData()
        {
            // The focused handle is saved before the reload and set again afterwards. It is a
            // position, not a record, so it may land on a different row if the data changed.
            int oldRow = this.BookMark;

            base.RefreshData();
            this.BookMark = oldRow;
        }

        /// <summary>
        /// Performs extra operations after the grid's detail view has been loaded with fresh/different data.
        /// </summary>
        public override void AfterLoadData()
        {
            int oldRow = this.BookMark;

            base.AfterLoadData();

            //columns without an editor get the standard editors
            AssignQualaLinRepositoryItemsToEditorlessColumns();

            // Group expansion happens before the bookmark is restored, so the restored row is
            // reached in the expanded view.
            if( IsAutoExpandAllGroups )
                this.BandedGridView.ExpandAllGroups();

            this.BookMark = oldRow;
        }

        /// <summary>
        /// Ensures every data source column has a matching grid column. As user saves layouts, columns may be removed if not specified visible.
        /// </summary>
        public override void AddMissingFieldsFromDataSourceToLayout()
        {
            if( this.DataSourceAsDataTable == null ) 
                return;
            
            this.DoBeginUpdate();
            try
            {
                foreach( DataColumn dataColumn in this.DataSourceAsDataTable.Columns )
                {
                    // Only fields the layout lacks are added. Existing columns and their settings
                    // are kept.
                    if( this.BandedGridView.Columns[dataColumn.ColumnName] == null )
                        this.AddGridColumnToControl( dataColumn.ColumnName );
                }
            }
            finally
            {
                this.DoEndUpdate();
            }
        }
        #endregion

        #region Method | LoadDataFromXml
        /// <summary>
        /// Loads a DataSet (in xml format) into the DataSource of the layout adapter. Turns off layout notifications and event throwing while process executes.
        /// </summary>
        /// <param name="aXmlDataFile">The full path of the xml data file.</param>
        public override void LoadDataFromXml(string aXmlDataFile)
        {
            this.BeginUpdate();
            try
            {
                base.LoadDataFromXml(aXmlDataFile);
            }
            finally
            {
                this.EndUpdate();
            }
        }
        #endregion

        #region Method | SearchAdapteeForText
        ///<summary>
        /// Searches the adaptee for text.
        /// </summary>
        /// <param name="aSearchText"></param>
        /// <param name="aSearchField"></param>
        /// <param name="aIsCaseSenstive"></param>
        /// <param name="aIsExactMatch"></param>
        /// <param name="aIsNewSearch">True to indicate start a new search, false to indicate continue current search with next match.</param>
        /// <param name="aSearch"></param>
        public override void SearchAdapteeForText(
            string aSearchText, 
            string aSearchField, 
            bool aIsCaseSenstive, 
            bool aIsExactMatch, 
            bool aIsNewSearch,
            ISearch aSearch)
        {
            // While a search runs, the hidden-selection style is switched to the normal selected
            // style so that matches can be seen. AfterCloseSearchForm sets it back.
            this.BandedGridView.ViewStyles["HideSelectionRow"] = "SelectedRow";

            // A new search replaces the helper. Otherwise the next match continues from the helper
            // already in use, which must exist from an earlier new search.
            if (aIsNewSearch)
            {
                _searchSupport = null;

                _searchSupport = new DevExpressGridSearchSupport();
                _searchSupport.Initialize( this, this.BandedGridView, aSearchText, aSearchField, aIsCaseSenstive, aIsExactMatch, true, aSearch, null);
            }

            _searchSupport.FindNextMatch();
        
        }

        /// <summary>
        /// Perform operations before opening or showing the search / find form.
        /// </summary>
        public override void BeforeOpenSearchForm()
        {
        }

        /// <summary>
        /// Perform operations after closing the search / find form.
        /// </summary>
        public override void AfterCloseSearchForm()
        {
            this.BandedGridView.ViewStyles["HideSelectionRow"] = "HideSelectionRow";

        }
        #endregion

        #region Method | Print, PrintPreview

        /// <summary>
        /// Sends the currently active layout (grid) to the default printer. (Sends all records, not just selected).
        /// </summary>
        public override void Print()
        {
            this.AdjustGridPrintInfoReportTitle();
            this.GridPrintInfo.PrintableComponent = this.Adaptee;
            this.GridPrintInfo.Print(true);
        }

        /// <summary>
        /// Shows a print preview of the currently active layout (grid).
        /// </summary>
        public override void PrintPreview()
        {        
            this.AdjustGridPrintInfoReportTitle();
            this.GridPrintInfo.PrintableComponent = this.Adaptee;
            
            //hosting in a modal form is handled separately from a non-modal host

            if(new PluginItemCategoryType(this._appHost.SelectedPluginItem.Category).IsModalForm)
                this._appHost.OpenPluginItem(new Guid("a3810c45-01d6-4dfe-be5a-1a76fa472cf2"), this.GridPrintInfo);
            else
                this._appHost.OpenPluginItem(new Guid("a30050b6-176b-4e65-9d91-511570f104f3"), this.GridPrintInfo);
        }

        /// <summary>
        /// Ensures the reort title has some text so the 'about to print' dialog box called by plugins can get invoked by hosts.
        /// </summary>
        private void AdjustGridPrintInfoReportTitle()
        {
            // A title is always supplied, taken from the caption of the selected plugin when it is
            // empty.
            if(this.GridPrintInfo.ReportTitle == null || this.GridPrintInfo.ReportTitle == string.Empty)
                this.GridPrintInfo.ReportTitle = this._appHost.SelectedPluginItem.Caption;
        }

        #endregion

        #region Property | IsAllowInPlaceEditing

        /// <summary>
        /// Sets or gets a boolean specifying whether in-place editing on the grid is allowed or not.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(false)]
        public bool IsAllowInPlaceEditing
        {
            get{ return this._isAllowInPlaceEditing; }
            set
            {
                this._isAllowInPlaceEditing = value; 
                this.ApplyGridEditDefaultsAndStyles();
            }
        }

        /// <summary>
        /// Rules for managing incremental search in the current grid view.
        /// </summary>
        public void AdjustIncrementalSearchForFocusedColumn()
        {
            // Incremental search is on only where typing cannot start an edit: a read-only grid,
            // or a focused column that is read-only.
            GridView.OptionsBehavior.AllowIncrementalSearch = !BandedGridView.Editable || (BandedGridView.FocusedColumn != null && BandedGridView.FocusedColumn.ReadOnly);
        }

        /// <summary>
        /// Sets the editor aspects of cells / columns for overall consistency.
        /// </summary>
        /// <param name="aSender"></param>
        public void AdjustFocusedEditorPropertiesBeforeShowing(object aSender)
        {
            QualaLinSupport.ApplyAppearanceSettingsForEmbeddedRepositoryItem(this.GridView.ActiveEditor.Properties, (GridView)aSender);
        }

        /// <summary>
        /// Sets the gridview settings for editing and editing mode.
        /// </summary>
        internal void ApplyGridEditDefaultsAndStyles()
        {
            AdjustIncrementalSearchForFocusedColumn();

            this.GridView.BeginUpdate();
            
            try
            {
                //General grid settings
                this.GridView.OptionsBehavior.Editable = this.GridView.OptionsBehavior.AutoSelectAllInEditor = IsAllowInPlaceEditing;
                this.GridView.OptionsNavigation.EnterMoveNextColumn = false; // Early feedback noted that moving to the next column instead of the next row on Enter confounded users.
                // The focused-row highlight is turned off while editing, so the active cell stands
                // out from the rest of its row.
                this.GridView.OptionsSelection.EnableAppearanceFocusedRow = !IsAllowInPlaceEditing;
                this.GridView.OptionsSelection.InvertSelection = false;
                
                //Change cell formatting to match the column
                foreach(GridColumn gridColumn in this.GridView.Columns)
                {
                    // Reset wipes any cell appearance set by hand or by a layout. After that, the
                    // cell alignment is copied from the header so the two match.
                    gridColumn.AppearanceCell.Reset();//clear out any local overridden settings
                    gridColumn.AppearanceCell.TextOptions.HAlignment = gridColumn.AppearanceHeader.TextOptions.HAlignment;
                }
            }
            finally
            {               
                this.GridView.EndUpdate();
            }
        }

        #endregion

        #region Method | Copy(ToClipboard) Grid rows and/or cells to clipboard

        /// <summary>
        /// Copies all the group total rows of the grid to the clipboard (as tab delimited text).
        /// </summary>
        public override void CopyAllTotalRowsToClipboard()
        {
            // The column list is stored in a field because the Append helpers read it. It is
            // refreshed on every call, so a change in column visibility between copies is picked
            // up.
            _gridColumns = this.VisibleColumns;
            int visibleColumnCount = _gridColumns.Length;
            int rowHandle = -1;
            // Group rows have negative handles that start at -1 and count down, so the walk starts
            // at -1. It only begins when something is grouped; with no grouping, only the header
            // and footer lines are copied.
            bool isValidGroupRowHandle = this.BandedGridView.GroupedColumns.Count>0 && this.BandedGridView.IsValidRowHandle(rowHandle);
            StringBuilder rowText = new StringBuilder();
            
            if(visibleColumnCount>0)
                AppendTotalHeadersAsTabDelimitedText(rowText);

            while(isValidGroupRowHandle)
            {
                //Only export 'Total Rows' and no other row types
                AppendTotalCellValuesAsTabDelimitedText(rowText, rowHandle);

                // The handle is decremented before it is tested, so the walk visits -1, -2, -3 and
                // so on. It stops at the first handle the view reports as invalid, which is one
                // past the last group row.
                isValidGroupRowHandle = this.BandedGridView.IsValidRowHandle( --rowHandle );
            }
                        
            AppendTotalSummaryValuesAsTabDelimitedText(rowText);

            Clipboard.SetDataObject( rowText.ToString() );
        }

        private void AppendTotalHeadersAsTabDelimitedText(StringBuilder aRowText)
        {
            aRowText.Append("Row Level\t");//starts at one, not zero
            foreach(BandedGridColumn gridColumn in _gridColumns)
                aRowText.Append(gridColumn.Caption + "\t");

            aRowText.Append( Environment.NewLine );
        }

        private void AppendTotalCellValuesAsTabDelimitedText(StringBuilder aRowText, int aRowHandle)
        {                        
            GridGroupSummaryItem itm = null;
            // GetRowLevel is zero-based, so one is added to it. A top-level group row is written
            // as 1 and a nested group as 2.
            aRowText.Append((1+this.BandedGridView.GetRowLevel(aRowHandle))+"\t");//starts at one not zero

            foreach(BandedGridColumn gridColumn in _gridColumns)
            {
                DictionaryEntry kvp = this.BandedGridView.GetRowSummaryItem(aRowHandle, gridColumn);
                if(kvp.Key != null)
                {                
                    itm = (GridGroupSummaryItem)kvp.Key;
                    aRowText.Append(itm.GetDisplayText(kvp.Value, true) + "\t");
                }
                else
                    aRowText.Append(this.GetGroupRowText(aRowHandle, gridColumn) + "\t");
            }

            aRowText.Append( Environment.NewLine );
        }

        /// <summary>
        /// Returns the text value for the gridcolumn at rowhandle indicated.
        /// </summary>
        /// <param name="rowHandle">The rowhandle</param>
        /// <param name="gridColumn">The grid column for which the value is needed</param>
        /// <returns>The string representation of the value at the indicated rowhandle and gridcolumn.</returns>
        private string GetGroupRowText(int rowHandle, BandedGridColumn gridColumn)
        {
            int rowlevel = this.BandedGridView.GetRowLevel(rowHandle);

            // A grouping column shows a value only for group rows at or below its own grouping
            // depth. Deeper grouping columns and non-grouping columns give an empty cell. For
            // example, with GroupIndex 1 on a row at level 0, the cell is empty.
            if(rowlevel < 0 || gridColumn.GroupIndex < 0 || gridColumn.GroupIndex > rowlevel )
                return string.Empty;
            else
                return this.BandedGridView.GetRowCellDisplayText(this.BandedGridView.GetDataRowHandleByGroupRowHandle(rowHandle), gridColumn);
        }

        private void AppendTotalSummaryValuesAsTabDelimitedText(StringBuilder aRowText)
        {
            if(!this.BandedGridView.OptionsView.ShowFooter)
                return;

            // The footer line is tagged with the fixed level 9999 in place of a group level. This
            // keeps its first column aligned under the "Row Level" header.
            aRowText.Append( "9999\t" );

            GridSummaryItem itm = null;
            foreach(BandedGridColumn gridColumn in _gridColumns)
            {
                itm = gridColumn.SummaryItem;
                if( itm != null && itm.SummaryType != DevExpress.Data.SummaryItemType.None )
                    aRowText.Append( itm.GetDisplayText(itm.SummaryValue, true) + "\t");
                else
                    aRowText.Append("\t");
            }
        }

        private int[] GetAllRows()
        {
            // These are data-row handles 0 to DataRowCount-1, which are never group rows. An empty
            // grid gives an empty array, so only the header and footer are copied.
            int[] rows = new int[this.BandedGridView.DataRowCount];
            for(int i=0; i < rows.Length; i++)
                rows[i] = i;

            return rows;
        }

        /// <summary>
        /// Copies the display text of the focused cell to the clipboard.
        /// </summary>
        public override void CopyFocusedCellToClipboard()
        {
            Clipboard.SetDataObject( this.BandedGridView.GetFocusedDisplayText() );
        }

        /// <summary>
        /// Copies all the rows of the grid to the clipboard (as tab delimited text).
        /// </summary>
        public override void CopyAllRowsToClipboard()
        {
            int oldRowid = BookMark;
            bool oldMultiSelect = this.BandedGridView.OptionsSelection.MultiSelect;
            // The earlier multi-select value is saved above and put back in the finally block. It
            // is turned on here so the row selection made in the finally block behaves the same
            // whatever the grid was set to.
            this.BandedGridView.OptionsSelection.MultiSelect = true; //ensure that it happens
            this.BandedGridView.MoveFirst();
            this.DoBeginUpdate();
            Cursor.Current = Cursors.WaitCursor;
            
            try
            {
                this.DoCopyRowsToClipboard( GetAllRows() );
            }
            finally
            {
                // The finally block always runs, even when the copy fails. It puts back the focus,
                // a single-row selection and the multi-select setting, then ends the update it
                // began.
                this.BookMark = oldRowid;
                this.BandedGridView.ClearSelection();
                this.BandedGridView.SelectRow(oldRowid);

                this.BandedGridView.OptionsSelection.MultiSelect = oldMultiSelect;
                this.DoEndUpdate();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Copies the specified set of rows to the clipboard.
        /// </summary>
        /// <param name="aRowHandles">An array of grid rows handles corresponding to the DevExpress convention.</param>
        public override void CopyRowsToClipboard(int[] aRowHandles)
        {
            this.DoBeginUpdate();
            try
            {
                this.DoCopyRowsToClipboard(aRowHandles);
            }
            finally
            {
                this.DoEndUpdate();
            }
        }

        /// <summary>
        /// Core routine that iterates through the specified number of rows and columns and gets them into the clipboard as tab-delimited text.
        /// </summary>
        /// <param name="aRowHandles">An array of grid row handles corresponding to the DevExpress convention.</param>
        private void DoCopyRowsToClipboard(int[] aRowHandles)
        {
            _visibleColumns = this.VisibleColumns;
            _visibleColumnCount = _visibleColumns.Length;

            BandedGridView gridView = this.BandedGridView;
            StringBuilder rowText = new StringBuilder();
            
            if(_visibleColumnCount>0)
                AppendRowHeadersAsTabDelimitedText(rowText);

            if(aRowHandles != null)
            {
                foreach(int rowHandle in aRowHandles)
                {
                    //Only export detail rows (Not group rows [one level], not total rows [-9999],not sub-group rows[NA])
                    if(gridView.IsGroupRow(rowHandle) == false)
                        AppendRowCellValuesAsTabDelimitedText(rowText, rowHandle);
                }
            }

            AppendRowTotalSummaryValuesAsTabDelimitedText(rowText);

            Clipboard.SetDataObject( rowText.ToString() );
        }

        private void AppendRowHeadersAsTabDelimitedText(StringBuilder aRowText)
        {
            foreach(BandedGridColumn gridColumn in _visibleColumns)
                aRowText.Append(gridColumn.Caption + "\t");

            aRowText.Append( Environment.NewLine );
        }

        private void AppendRowCellValuesAsTabDelimitedText(StringBuilder aRowText, int aRowHandle)
        {
            foreach(BandedGridColumn gridColumn in _visibleColumns)
                aRowText.Append(this.BandedGridView.GetRowCellDisplayText(aRowHandle, gridColumn) + "\t");

            aRowText.Append( Environment.NewLine );
        }

        private void AppendRowTotalSummaryValuesAsTabDelimitedText(StringBuilder aRowText)
        {
            if(!this.BandedGridView.OptionsView.ShowFooter)
                return;

            GridSummaryItem itm = null;
            foreach(BandedGridColumn gridColumn in _visibleColumns)
            {
                itm = gridColumn.SummaryItem;
                if( itm != null && itm.SummaryType != DevExpress.Data.SummaryItemType.None )
                    aRowText.Append( itm.GetDisplayText(itm.SummaryValue, true) + "\t");
                else
                    aRowText.Append("\t");
            }
        }
        #endregion

        #region Method | Export to File formats

        /// <summary>
        /// DevExpress export provider.
        /// </summary>
        /// <param name="aFileName">The excel file name, including full path and extension.</param>
        public override void ExportToExcel(string aFileName)
        {
            using( ExportXlsProvider tExportProvider = new ExportXlsProvider( aFileName ) )
            {
                BaseExportLink tExportLink = this.Adaptee.MainView.CreateExportLink( tExportProvider );
                // Cells are exported as values rather than display text, so Excel receives numbers
                // and dates instead of formatted strings.
                tExportLink.ExportCellsAsDisplayText = false;
                tExportLink.ExportTo(true);
            }
        }

        /// <summary>
        /// DevExpress export provider.
        /// </summary>
        /// <param name="aFileName">The html file name, including full path and extension.</param>
        public override void ExportToHtml(string aFileName)
        {
            using( ExportHtmlProvider tExportProvider = new ExportHtmlProvider( aFileName ) )
            {
                BaseExportLink tExportLink = this.Adaptee.MainView.CreateExportLink( tExportProvider );
                tExportLink.ExportTo(true);
            }
        }

        /// <summary>
        /// DevExpress export provider.
        /// </summary>
        /// <param name="aFileName">The Xml file name, including full path and extension.</param>
        public override void ExportToXml(string aFileName)
        {
            using( ExportXmlProvider tExportProvider = new ExportXmlProvider( aFileName ) )
            {
                BaseExportLink tExportLink = this.Adaptee.MainView.CreateExportLink( tExportProvider );
                tExportLink.ExportTo(true);
            }
        }

        /// <summary>
        /// Copies the entire grid to the specified file target in Csv file format.
        /// </summary>
        /// <param name="aFileName">The target csv file name, including full path and extension.</param>
        public override void ExportToCsv(string aFileName)
        {
            int bookMark = this.BookMark;
            bool isMultiSelect = this.BandedGridView.OptionsSelection.MultiSelect;
            // GetSelectedRows can only return every row when multi-select is on. The previous
            // setting is restored in the finally block.
            this.BandedGridView.OptionsSelection.MultiSelect = true;

            this.DoBeginUpdate();
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // The copy selects every row and passes the handles to the writer, so grouped
                // views also send group-row handles through. DoExportToCsv does not skip group
                // rows, unlike the clipboard copy.
                this.BandedGridView.SelectAll();
                this.DoExportToCsv(this.BandedGridView.GetSelectedRows(), aFileName);
            }
            finally
            {
                // The bookmark is restored before the selection is cleared and reselected. This
                // way the row that was focused before the export is focused and selected again
                // afterwards.
                this.BookMark = bookMark;
                this.BandedGridView.ClearSelection();
                this.BandedGridView.SelectRow(bookMark);
                this.BandedGridView.OptionsSelection.MultiSelect = isMultiSelect;
                this.DoEndUpdate();               
                Cursor.Current = Cursors.Default;
            }
        }

        private void DoExportToCsv(int[] aRowHandles, string aFileName)
        {
            _visibleColumns = this.VisibleColumns;
            _visibleColumnCount = _visibleColumns.Length;
            StringBuilder rowText = new StringBuilder();

            if(_visibleColumnCount > 0)
                AppendRowHeadersAsQuotedCsvText(rowText);

            if(aRowHandles != null)
            {
                foreach(int rowHandle in aRowHandles)
                    AppendRowCellValuesAsQuotedCsvText(rowText, rowHandle);
            }

            StreamWriter writer = new StreamWriter(aFileName , false);
            
            try
            {
                writer.Write( rowText );
            }
            finally
            {
                if(writer!=null)
                    writer.Dispose();
            }
        }

        private void AppendRowHeadersAsQuotedCsvText(StringBuilder aCsvText)
        {
            int columnPosition = 0;
            aCsvText.Append("\"");//append quote
            
            foreach(BandedGridColumn gridColumn in _visibleColumns)
            {
                aCsvText.Append(gridColumn.Caption);

                // The separator follows every column except the last one in the list.
                if(++columnPosition < _visibleColumnCount)
                    aCsvText.Append("\",\"");//append quote
            }

            // The header is followed by a blank line, so the first data row starts two lines down.
            aCsvText.Append("\"" + Environment.NewLine + Environment.NewLine);//append quote
        }

        private void AppendRowCellValuesAsQuotedCsvText(StringBuilder aCsvText, int aRowHandle)
        {
            int columnPosition = 0;
            aCsvText.Append("\"");//append quote only at the start of a row
            
            foreach(BandedGridColumn gridColumn in _visibleColumns)
            {
                aCsvText.Append(this.BandedGridView.GetRowCellDisplayText(aRowHandle, gridColumn).ToString().Replace("\"", "\"\""));

                // The separator rule here is the same as in the header: the position in the loop
                // is tested against the column count.
                if(++columnPosition < _visibleColumnCount)
                    aCsvText.Append("\",\"");//append quote
            }

            aCsvText.Append("\"" + Environment.NewLine);//append quote and line feed at end of row
        }
        #endregion

        #region Property | CustomSummaryCalculators

        /// <summary>
        /// Gets a collection of custom total and/or group summary calculators to add to the grid view.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridCustomSummaryCalculatorCollection CustomSummaryCalculators
        {
            get{ return this._customSummaryCalculators; }
        }

        #endregion

        #region Class | Comparer (Internal)

        private class Comparer : IComparer
        {
            int IComparer.Compare(object x, object y)
            {
                // Columns are ordered by VisibleIndex, ascending.
                return ((BandedGridColumn)x).VisibleIndex - ((BandedGridColumn)y).VisibleIndex;
            }
        }
        #endregion
    }

    #endregion
}
