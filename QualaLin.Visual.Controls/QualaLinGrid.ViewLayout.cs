#region Using Statements

using System;

using System.Collections.Generic;

using System.ComponentModel;

using System.Data;


using System.Drawing;

using System.Reflection;

using System.Windows.Forms;



using DevExpress.Data;

using DevExpress.Utils.Drawing;

using DevExpress.XtraBars;

using DevExpress.XtraEditors;

using DevExpress.XtraEditors.Popup;

using DevExpress.XtraGrid;

using DevExpress.XtraGrid.Columns;

using DevExpress.XtraGrid.Design;

using DevExpress.XtraGrid.Localization;

using DevExpress.XtraGrid.Registrator;

using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using QualaLin.Visual.Core;
using QualaLin.NonVisual.Data.Utils;
using QualaLin.NonVisual.Support;

#endregion

namespace QualaLin.Visual.Controls
    {
    /// <summary>

    /// This control is an QualaLin grid control with our custom look and style and actions.

    /// The grid control is managed like as grid control through the use of GridActionIntegrator.

    /// The grid control will listen for requests sent to it from an ActionRequestBroker. The

    ///  GridActionIntegrator will send the requests to the GridActionManager. The GridActionManager

    ///  will then in turn send the requests to the business object associated with a specific 

    ///  request. The GridActionManager is also resposible for notifying the GridActionIntegrator

    ///  if a realted business object enabled or disabled state was altered.

    /// </summary>

    public sealed partial class QualaLinGrid : QualaLinUserControl, ISupportInitialize
        {
            #region Properities

            public DataRow GetDataRowByRowHandle(int aRowHandle)
              {
                // Returns the DataRow behind a grid row handle. The grid layout adapter does the
                // lookup, so this control keeps no row state of its own.
                return gridLayoutAdapter.GetDataRowByRowHandle(aRowHandle);
              }   // GetDatRowByRowHandle()


            /// <summary>
            /// The BookMark property will return an int that can be used to help restore the focus and scroll position

            /// of the control. The grid will be refreshed using the update grid mechanism. If the control is currently

            /// bound to a Hashtable, QualaLin ArrayList, or a BindingSource component - the return value will be the RowHandle of 
            /// the current object in the collection. If the controlled is bound to a ADO.Net or DataSet the object that is retuned 
            /// will be the expando on the DataRow.

            /// </summary>
            [Browsable(false)]
            public int BookMark
              {
                // The bookmark is held by the grid layout adapter. Reading it and later assigning
                // the same value back is how callers restore focus and scroll position after a
                // refresh.
                get
                  {
                    return gridLayoutAdapter.BookMark;
                  }

                set
                  {
                    gridLayoutAdapter.BookMark = value;
                  }
              } // BookMark


            /// <summary>
            /// If this property is true, in-grid editing is allowed. This property will only affect in-grid editing.
            /// If a multi-grid view or editor is being used this property should be set on the sub dialog. 
            /// This property should be set after a call to PreBindDataSource(). If this property is called prior
            /// to a call to PreBindDataSource() an ArgumentException will be thrown.
            /// </summary>
            [Description("Use to enable or disable in-grid editing capabilities." )]
            [DefaultValue(false)]
            [Category("QualaLin")]
            public bool IsAllowInPlaceEditing
              {
                // In-place editing state lives on the grid layout adapter.
                // bandedGridView_RowCellStyle reads this value on every cell paint to decide
                // whether to tint editable cells.
                get
                  {
                    return gridLayoutAdapter.IsAllowInPlaceEditing;
                  }

                set
                  {
                    gridLayoutAdapter.IsAllowInPlaceEditing = value;
                  }
              } // IsAllowInPlaceEditing


            /// <summary>

            /// This event is raised when a key press event has been generated from the gridcontrol.

            /// This event is raised before the grid control processes the key, so it can override the default behavior.

            /// </summary>

            [Category("QualaLin")]
            [Description("Fires when key press events are generated from the grid control.")]
            public event KeyEventHandler GridProcessKey
                {
                // Handlers are kept in _gridProcessKey rather than attached to the view, so
                // subscribers see keys before the grid acts on them.
                add
                  {
                    _gridProcessKey += value;
                  } // add

                remove
                  {
                    _gridProcessKey -= value;
                  } // remove
                }       // GridProcessKey


            /// <summary>

            /// Event raised when the focused row is changed

            /// </summary>

            [Category("QualaLin")]
            [Browsable(true)]
            public event FocusedRowChangedEventHandler FocusedRowChanged
                {
                // Subscribers are attached to the adapter's EndUserFocusedRowChangedOrRefresh, not
                // to the view's own event. They are raised for end-user focus changes or
                // refreshes, as that event's name says.
                add
                  {
                    gridLayoutAdapter.EndUserFocusedRowChangedOrRefresh += value;
                  } // add

                remove
                  {
                    gridLayoutAdapter.EndUserFocusedRowChangedOrRefresh -= value;
                  } // remove
            }       // FocusedRowChanged


            /// <summary>

            /// Event raised when the focused column is changed

            /// </summary>

            [Category("QualaLin")]
            [Browsable(true)]
            public event FocusedColumnChangedEventHandler FocusedColumnChanged
                {
                // Handlers are attached directly to the adapter's column view. Removing a handler
                // has to go through this same property to reach the same view.
                add
                  {
                    gridLayoutAdapter.ColumnView.FocusedColumnChanged += value;
                  } // add

                remove
                  {
                    gridLayoutAdapter.ColumnView.FocusedColumnChanged -= value;
                  } // remove
                }       // FocusedColumnChanged


            [Category("QualaLin")]
            [TypeConverter(typeof(ExpandableObjectConverter))]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public QualaLinGrid.GridLayoutProperties GridLayout
                {
                // The same instance is returned each time, so the designer serialises its contents
                // in place and never replaces the object.
                get
                  {
                    return (this._layoutProperties);
                  } // get
				}   // GridLayout


            [Category("QualaLin")]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            [TypeConverter(typeof(ExpandableObjectConverter))]
            public PrintInfo GridPrintInfo
              {
                get
                  {
                    return (gridLayoutAdapter.GridPrintInfo);
                  } // get
                }   // GridPrintInfo


            [TypeConverter(typeof(ExpandableObjectConverter))]
            [Category("QualaLin")]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public GridActionProperties GridActions
              {
                get
                  {
                    return _gridActionProperties;
                  } //  get
                }   // GridActions

            #region Gird Properties
            [Category("QualaLin")]
            [TypeConverter(typeof(ExpandableObjectConverter)), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public GridBorderLines BorderLines
               {
               get { return _gridBorderLines; }
               }    // BorderLines 
            #endregion

            /// <summary>
            /// This method is called to manually refresh the grid action tool bar state. It should

            /// be used only when the actions being utilized do not depend on the state of the current

            /// selected row or column.
            /// 
            /// This method should be called after SetCurrentBusinessObjectList() has been called.
            /// 
            /// This method will have no affect if the grid is disabled

            /// </summary>

            public void RefreshGridActionState()
                {
                // A disabled grid keeps its current toolbar state. Nothing is refreshed until the
                // grid is enabled again.
                if (!this.Enabled)
                    return;

                // BeginUpdate batches toolbar changes so the bar repaints once. The finally block
                // makes sure EndUpdate still runs if the refresh throws, which keeps the toolbar
                // from being left in update mode.
                toolbarMain.BeginUpdate();

                try
                    {
                    GridActions.DoRefreshingGridActionState();
                    }
                finally
                    {
                    toolbarMain.EndUpdate();
                    }
                }       // RefreshGridActionState()


            /// <summary>

            /// Set this property to a non-blank and non-empty string to have the grid control 

            /// create and display its own toolbar that will actually indentify the grid itself.

            /// </summary>

            [Category("QualaLin")]
            [DefaultValue("")]
            public string GridTitle
                {
                get
                    {
                    return (_toolBarTitle);
                    }

                set
                    {
                    // An empty title shows the placeholder "<Grid Title>" so the item can still be
                    // seen and picked in the designer. A null value falls through to the caption
                    // unchanged.
                    barItemTitle.Caption = value == String.Empty ?
                                                            "<Grid Title>"
                                                          : value;


                    // The raw value is stored, not the placeholder, so the getter hands back
                    // exactly what was set.
                    _toolBarTitle = value;
                    // Only null hides the title item. An empty string still shows the placeholder
                    // caption set above.
                    barItemTitle.Visibility = value == null ?
                                                            BarItemVisibility.Never
                                                          : BarItemVisibility.Always;
                    }
                }       // GridTitle


            /// <summary>
            /// Specifies whether the grid toolbar should be shown or not regardless of the current mode the dialog is in.
            /// </summary>
            [Category("QualaLin")]
            [DefaultValue(true)]
            public bool GridToolbarVisible
                {
                get
                    {
                    // At runtime the toolbar itself is the source of truth. At design time, and
                    // before EndInit, the stored flag is used instead.
                    return IsRuntimeMode ? toolbarMain.Visible : _isGridToolbarVisible;
                    }

                set
                    {
                    // Before ISupportInitialize.EndInit has run, the value is only stored in
                    // _isGridToolbarVisible and is not yet pushed to the toolbar.
                    if (IsRuntimeMode && _isISupportInitalizeEndInitCalled)
                        toolbarMain.Visible = value;
                    else
                        _isGridToolbarVisible = value;
                    }
                }       // GridToolbarVisible
            #endregion

            #region Public methods

            /// <summary>
            /// Calls must be paired with EndUpdate. IsUpdating reports true while the adapter's
            /// counter stays above zero.
            /// </summary>
            public void BeginUpdate()
                {
                gridLayoutAdapter.BeginUpdate();
                }


            public void EndUpdate()
                {
                gridLayoutAdapter.EndUpdate();
                }       // EndUpdate


            public bool IsUpdating()
                {
                // The counter rises with each BeginUpdate, so nested calls keep this returning
                // true until every matching EndUpdate has run.
                return (gridLayoutAdapter.UpdateCounter > 0);
                }       // IsUpdating()


            public void AddSummaryItems(List<GridSummaryItemInfo> aSummaryItemInfoList,
                                        GridSummaryItemInfoType aItemType)
              {
                gridLayoutAdapter.AddSummaryItems(aSummaryItemInfoList, aItemType);
              } // AddSummaryItems


            public void AddSummaryItems(List<GridSummaryItemInfo> aSummaryItemInfoList)
              {
                // With no item type given, this overload passes GridSummaryItemInfoType.All.
                AddSummaryItems(aSummaryItemInfoList, GridSummaryItemInfoType.All);
              } // AddSummaryItems


            public void ExpandGroupRowsToLevel(int aExpandToLevel)
              {
                gridLayoutAdapter.ExpandGroupRowsToLevel(aExpandToLevel);
              } // ExpandGroupRowsToLevel()


            public void ExpandAllGroupRows()
              {
                // This works on the banded view directly and does not go through the adapter,
                // unlike ExpandGroupRowsToLevel.
                bandedGridView.ExpandAllGroups();
              } // ExpandAllGroupRows()
            #endregion

            #region Event Handlers

            /// <summary>

            /// This is the ItemClick Handler for the GridBarManager.

            /// This method will residirect the focus back to the grid and close any open editors.

            /// </summary>

            private void gridBarManager_ItemClick(object sender, ItemClickEventArgs e)
                {
                // Focus is moved back to the grid first, and only then is any open editor closed
                // and its row changes committed, so a toolbar action sees the committed values.
                gridControl.Select();

                CloseEditorAndCommitRowChanges();
                }  


            private void bandedGridView_LostFocus(object sender, EventArgs e)
              {
                // The control that is receiving focus decides the outcome. Editors stay open if
                // focus moves inside the grid or into a MemoEx popup, because that popup is the
                // memo editor's own drop-down.
                Control controlGettingFocus = QualaLin.Visual.Core.Support.GetFocusedControl(Form.ActiveForm);

                if ((!QualaLin.Visual.Core.Support.IsContainedBy(controlGettingFocus, this.GridControl)) 
                 && (!QualaLin.Visual.Core.Support.IsContainedByType(controlGettingFocus, typeof(MemoExPopupForm))))
                  { // do not want to close any open editors if selecting the grid or any of its children
                    CloseEditorAndCommitRowChanges();
                  } // done: giving focus to something else
                else
                  { // should do a refresh of the grid
                    // No repaint is done when the active form or the parent holds focus, since a
                    // sort may be running during this event.
                    if (((Form.ActiveForm != null) && (Form.ActiveForm.Focused))
                     || ((this.Parent != null) && (this.Parent.Focused)))
                      { // active form is this form, do not want to repaint because it could be doing a sort during this event
                        // we could also be in another control
                        return;
                      } // done: focus is on another form

                    // This repaint happens only when focus has left to something outside the
                    // parent form.
                    Refresh();  // repaint to avoid paint problems
                  } // done: not focused on anything in the parent form, the edits go away
              } // bandedGridView_LostFocus()


            protected override void OnEnter(EventArgs e)
                {
                base.OnEnter(e);

                // Entering the user control always passes focus on to the inner grid control.
                gridControl.Select();
                }   // OnEnter


            /// <summary>
            /// Expands or collapses all detail views.
            /// </summary>
            public void ExpandAllDetailViews(bool aIsExpand)
              {
                gridLayoutAdapter.ExpandAllDetailViews(aIsExpand);
              } // ExpandDetailView()
            #endregion

            #region Grid protected members


            public void SynchronizeColumnView(DataTable aRegularColumnsDataTable,
                                              DataTable aCustomColumnsDataTable)
                {
                // The trailing true is always passed to the adapter, so callers cannot change it
                // through this method.
                gridLayoutAdapter.SynchronizeColumnView(aRegularColumnsDataTable, aCustomColumnsDataTable, true);
                }       // SynchronizeColumnView(


            [Browsable(false)]
            public string ColumnViewSortExpression
                {
                get
                    {
                    return (gridLayoutAdapter.ColumnViewSortExpression);
                    }
                }       // ColumnViewSortExpression


            public void AddGridColumnToControl(BandedGridColumn aGridColumn)
                {
                this.gridLayoutAdapter.AddGridColumnToControl(aGridColumn);
                }   // AddGridColumnToControl


            private void BusinessObjectIntegrator_MultipleRemoveStarted()
                {
                // MultipleRemoveStarted and MultipleRemoveFinished must be raised in pairs.
                // Otherwise the view stays locked in BeginUpdate and stops repainting.
                bandedGridView.BeginUpdate();
                }


            private void BusinessObjectIntegrator_MultipleRemoveFinished()
                {
                bandedGridView.EndUpdate();
                }


            private void BusinessObjectIntegrator_PersistChangesStarted(Object sender,
                                                                        EventArgs e)
                {
                // The persist started and finished handlers likewise bracket the work with
                // BeginUpdate and EndUpdate. A missing finished event would leave the view frozen.
                bandedGridView.BeginUpdate();
                }


            private void BusinessObjectIntegrator_PersistChangesFinished(Object aSender,
                                                                         PersistChangesFinishedEventHandlerArgs aPersistChangesFinishedEventHandlerArgs)
                {
                bandedGridView.EndUpdate();
                }              
            #endregion

            #region Document support
            /// <summary>
            /// Determines if there is a document viewer supporting the generation of a document
            /// for this control.
            /// </summary>
            [Category("QualaLin")]
            [TypeConverter(typeof(ExpandableObjectConverter))]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public GridDocumentSupport GridDocumentSupport
                {
                get
                    {
                    return (_gridDocumentSupport);
                    }
                }       // GridDocumentSupport
            #endregion

            #region Summary Calculator Support
            /// <summary>
            /// Property will return the GridCustomSummaryCalculatorCollection instance containing all the custom summary calculators
            /// added to the grid control at design time.
            /// </summary>
            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public GridCustomSummaryCalculatorCollection CustomSummaryCalculators
              {
                get
                  {
                    return (gridLayoutAdapter.CustomSummaryCalculators);
                  } // get
              } // CustomSummaryCalculators 
            #endregion

            #region Appearance
            private void QualaLinGrid_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
                {
                // With no border type set, nothing is drawn at all.
                if (_gridBorderLines.BorderType == QualaLinControlBorderType.None)
                    return;
                // The border is drawn only in the designer or after EndInit, so the pens and flags
                // are in place before any painting happens.
                if (DesignMode || _isISupportInitalizeEndInitCalled)
                    {
                    // The Divider type uses the divider pen. Every other border type uses the
                    // control border pen.
                    Pen borderPen = (_gridBorderLines.BorderType == QualaLinControlBorderType.Divider) ? _penDivider : _penControlBorder;

                    // The right and bottom edges use -1 because ClientRectangle.Right and Bottom
                    // lie one pixel past the last visible pixel. For example, a width of 100 puts
                    // the last column at 99.
                    if (_gridBorderLines.Top)
                        e.Graphics.DrawLine(borderPen, this.ClientRectangle.Left, this.ClientRectangle.Top, this.ClientRectangle.Right - 1, this.ClientRectangle.Top);
                    if (_gridBorderLines.Left)
                        e.Graphics.DrawLine(borderPen, this.ClientRectangle.Left, this.ClientRectangle.Top, this.ClientRectangle.Left, this.ClientRectangle.Bottom);
                    if (_gridBorderLines.Right)
                        e.Graphics.DrawLine(borderPen, this.ClientRectangle.Right - 1, this.ClientRectangle.Top, this.ClientRectangle.Right - 1, this.ClientRectangle.Bottom);
                    if (_gridBorderLines.Bottom)
                        e.Graphics.DrawLine(borderPen, this.ClientRectangle.Left, this.ClientRectangle.Bottom - 1, this.ClientRectangle.Right, this.ClientRectangle.Bottom - 1);
                    } // done:		
                }

            private void bandedGridView_CustomDrawFooter(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
                {
                // This paints the whole footer band by hand: a background fill plus a top border
                // line. e.Handled stops the default footer drawing.
                e.Graphics.FillRectangle(_penBackGround.Brush, e.Bounds);
                e.Graphics.DrawLine(_penControlBorder, e.Bounds.Left, e.Bounds.Top, e.Bounds.Right, e.Bounds.Top);
                e.Handled = true;
                }
            /// <summary>
            /// Event for both traditional and card (card footer))
            /// </summary>
            private void bandedGridView_CustomDrawFooterCell(object sender, FooterCellCustomDrawEventArgs e)
                {
                // Only cells that show text get the totals colour and a separator. Empty cells are
                // left blank because Handled is still set below.
                if (!String.IsNullOrEmpty(e.Info.DisplayText))
                    {
                    e.Info.Appearance.ForeColor = _colorTotalText;
                    e.Info.Appearance.Options.UseForeColor = true;
                    // The painter has to draw the cell again after the fore colour changes,
                    // because Handled suppresses the default rendering.
                    e.Painter.DrawObject(e.Info);       // need to draw the background because we are changing colors
                    e.Graphics.DrawRectangle(_penBackGround, e.Bounds.Left, e.Bounds.Top, e.Bounds.Width - 1, e.Bounds.Height - 1);
                    // The separator is inset 4 pixels at the top and bottom. For example, a
                    // 20-pixel cell gets a 12-pixel line.
                    e.Graphics.DrawLine(_penControlBorder, e.Bounds.Right, e.Bounds.Top + 4, e.Bounds.Right, e.Bounds.Bottom - 4);

                    }
                e.Handled = true;
                }
            /// <summary>
            /// Event for both traditional and card (card row footer))
            /// </summary>
            private void bandedGridView_CustomDrawRowFooterCell(object sender, FooterCellCustomDrawEventArgs e)
                {
                // This mirrors the footer cell handler for group row footers. Empty cells are
                // suppressed the same way.
                if (!String.IsNullOrEmpty(e.Info.DisplayText))
                    {
                    e.Info.Appearance.ForeColor = _colorTotalText;
                    e.Info.Appearance.Options.UseForeColor = true;
                    e.Painter.DrawObject(e.Info);       // need to draw the background because we are changing colors
                    e.Graphics.DrawRectangle(_penBackGround, e.Bounds.Left, e.Bounds.Top, e.Bounds.Width - 1, e.Bounds.Height - 1);
                    e.Graphics.DrawLine(_penControlBorder, e.Bounds.Right, e.Bounds.Top + 4, e.Bounds.Right, e.Bounds.Bottom - 4);
                    }
                e.Handled = true;
                }
            #endregion Appearance

            #region BandedGridView Layout Update

            /// <summary>
            /// Shows or hides an owner band for a column specified by its name.
            /// </summary>
            /// <param name="aFieldName">Name of the column which owner band should be shown/hidden.</param>
            /// <param name="aIsVisible">If set to true - owner band will be shown.
            /// If set to false - owner band will be hidden.</param>
            public void ShowBandForFieldName(String aFieldName, bool aIsVisible)
              {
                BandedGridColumn bandedGridColumn = GetColumnByFieldName(aFieldName);

                // Columns that have no owner band are ignored quietly.
                if ((bandedGridColumn != null) && (bandedGridColumn.OwnerBand != null))
                    bandedGridColumn.OwnerBand.Visible = aIsVisible;
              } // ShowBandForFieldName()


            /// <summary>
            /// Gets a grid column by its field name.
            /// </summary>
            /// <param name="aFieldName">Name of the field from which the column should be obtained.</param>
            /// <returns>Grid column of the corresponding field name.</returns>
            private BandedGridColumn GetColumnByFieldName(string aFieldName)
              {
                // The columns indexer returns null for a field name it does not know, and every
                // caller here checks for that null.
                return ((BandedGridView)this.BandedGridView).Columns[aFieldName];
              } // GetColumnByFieldName()


            /// <summary>
            /// Hides a grid column from display.
            /// </summary>
            /// <param name="aFieldName">Name of the corresponding field of the grid column.</param>
            public void HideColumn(string aFieldName)
              {
                BandedGridColumn bandedGridColumn = GetColumnByFieldName(aFieldName);

                if (bandedGridColumn != null)
                    bandedGridColumn.Visible = false;
              } // HideColumn()


            /// <summary>
            /// Shows a grid column in display.
            /// </summary>
            /// <param name="aFieldName">Name of the corresponding field of the grid column.</param>
            public void ShowColumn(string aFieldName)
              {
                // A value of -1 means keep the current position and band. Columns without a band
                // get the first band.
                ShowColumn(aFieldName, -1, -1);
              } // ShowColumn()


            /// <summary>
            /// Shows a grid column in display.
            /// </summary>
            /// <param name="aFieldName">Name of the corresponding field of the grid column.</param>
            /// <param name="aColumnPositionInBand">The specified position of the grid column in its owner band.</param>
            public void ShowColumn(string aFieldName, int aColumnPositionInBand)
              {
                ShowColumn(aFieldName, aColumnPositionInBand, -1);
              } // ShowColumn()


            /// <summary>
            /// Shows a grid column in display.
            /// </summary>
            /// <param name="aFieldName">Name of the corresponding field of the grid column.</param>
            /// <param name="aColumnPositionInBand">The specified position of the grid column in its owner band.</param>
            /// <param name="aBandIndex">Band index of the owner band of this column.</param>
            public void ShowColumn(string aFieldName, int aColumnPositionInBand, int aBandIndex)
              {
                BandedGridColumn bandedGridColumn = GetColumnByFieldName(aFieldName);

                if (bandedGridColumn != null)
                    {
                    // An explicit band index is used without a range check, so an index outside
                    // Bands throws. A column without a band falls back to band 0, but only when at
                    // least one band exists.
                    if (aBandIndex >= 0)
                        bandedGridColumn.OwnerBand = ((BandedGridView)this.BandedGridView).Bands[aBandIndex];
                    else if ((bandedGridColumn.OwnerBand == null) && ((((BandedGridView)this.BandedGridView).Bands).Count > 0))
                        bandedGridColumn.OwnerBand = ((BandedGridView)this.BandedGridView).Bands[0];

                    // A position given as -1 or lower leaves the column's visual index as it is.
                    if (aColumnPositionInBand >= 0)
                        bandedGridColumn.ColVIndex = aColumnPositionInBand;

                    bandedGridColumn.Visible = true;
                    }
              } // ShowColumn()


            /// <summary>
            /// Shows all the columns of the grid.
            /// </summary>
            public void ShowAllColumns()
              {
                foreach(BandedGridColumn tempBandedGridColumn in ((BandedGridView)bandedGridView).Columns)
                  {
                    // Unbanded columns are placed in the first visible band. If no band is
                    // visible, this is null and the column stays unbanded.
                    if (tempBandedGridColumn.OwnerBand == null)
                        tempBandedGridColumn.OwnerBand = ((BandedGridView)bandedGridView).Bands.FirstVisibleBand;

                    tempBandedGridColumn.Visible = true;
                  }
              } // ShowAllColumns()


            /// <summary>
            /// Hides all the columns of the grid.
            /// </summary>
            public void HideAllColumns()
              {
                foreach (BandedGridColumn tempBandedGridColumn in ((BandedGridView)bandedGridView).Columns)
                    tempBandedGridColumn.Visible = false;
              } // HideAllColumns()

            #endregion // BandedGridView Layout Update

            #region BandedGridView Layout Sorting/Grouping

            /// <summary>
            /// Clears the grouped and sorted column.
            /// </summary>
            public void ClearSortingAndGrouping()
              {
                // Grouping is cleared before sorting is cleared.
                bandedGridView.ClearGrouping();
                bandedGridView.ClearSorting();
              } // ClearSortingAndGrouping()


            /// <summary>
            /// Adds a column to the grouped columns.
            /// </summary>
            /// <param name="aFieldName">Name of the field of the column to be grouped.</param>
            public void AddToGroupedColumns(string aFieldName)
              {
                AddToGroupedColumns(aFieldName, ColumnSortDirection.Ascending);
              } // AddToGroupedColumns()


            /// <summary>
            /// Adds a column to the grouped columns.
            /// </summary>
            /// <param name="aFieldName">Name of the field of the column to be grouped.</param>
            /// <param name="aColumnSortDirection">ColumnSortDirection of the column.</param>
            public void AddToGroupedColumns(string aFieldName, ColumnSortDirection aColumnSortDirection)
              {
                BandedGridColumn bandedGridColumn = GetColumnByFieldName(aFieldName);

                if (bandedGridColumn != null)
                  {
                    // The new column takes the next group index. For example, with 2 columns
                    // already grouped it becomes group 2, the innermost level.
                    bandedGridColumn.GroupIndex = this.bandedGridView.GroupCount;

                    // The grouped column is hidden because its values already appear in the group
                    // rows. RemoveFromGroupedColumns makes it visible again.
                    bandedGridColumn.Visible = false;

                    bandedGridColumn.SortOrder = (aColumnSortDirection == ColumnSortDirection.Ascending) ?
                                                     DevExpress.Data.ColumnSortOrder.Ascending
                                                   : DevExpress.Data.ColumnSortOrder.Descending;
                  }
              } // AddToGroupedColumns()


            /// <summary>
            /// Removes a grid column from the grouped columns.
            /// </summary>
            /// <param name="aFieldName">Name of the field of the column to be ungrouped.</param>
            public void RemoveFromGroupedColumns(string aFieldName)
              {
                BandedGridColumn bandedGridColumn = GetColumnByFieldName(aFieldName);

                if (bandedGridColumn != null)
                  {
                    // Setting GroupIndex to -1 ungroups the column. It is then made visible even
                    // if it was hidden before it was grouped.
                    bandedGridColumn.GroupIndex = -1;

                    bandedGridColumn.Visible = true;
                  }
              } // RemoveFromGroupedColumns()


            /// <summary>
            /// Adds a grid column to the sorted columns of the grid.
            /// </summary>
            /// <param name="aFieldName">Name of the field of the column to be sorted.</param>
            public void AddToSortedColumns(string aFieldName)
              {
                AddToSortedColumns(aFieldName, ColumnSortDirection.Ascending);
              } // AddToSortedColumns()


            /// <summary>
            /// Adds a grid column to the sorted columns of the grid.
            /// </summary>
            /// <param name="aFieldName">Name of the field of the column to be sorted.</param>
            /// <param name="aColumnSortDirection">Direction of sorting.</param>
            public void AddToSortedColumns(string aFieldName, ColumnSortDirection aColumnSortDirection)
              {
                BandedGridColumn bandedGridColumn = GetColumnByFieldName(aFieldName);

                if (bandedGridColumn != null)
                  {
                    // The column is appended after the existing sort columns. For example, with 1
                    // column already sorted it becomes the second sort key.
                    bandedGridColumn.SortIndex = this.BandedGridView.SortedColumns.Count;

                    bandedGridColumn.SortOrder = (aColumnSortDirection == ColumnSortDirection.Ascending) ?
                                                   DevExpress.Data.ColumnSortOrder.Ascending
                                                 : DevExpress.Data.ColumnSortOrder.Descending;
                  }
              } // AddToSortedColumns()


            /// <summary>
            /// Removes a grid column from the sorted columns of the grid.
            /// </summary>
            /// <param name="aFieldName">Name of the field of the column to be removed from sorting.</param>
            /// <param name="aColumnSortDirection">Direction of sorting.</param>
            public void RemoveFromSortedColumns(string aFieldName, ColumnSortDirection aColumnSortDirection)
              {
                BandedGridColumn bandedGridColumn = GetColumnByFieldName(aFieldName);

                // The direction argument is not used. Setting SortIndex to -1 alone removes the
                // column from sorting.
                if (bandedGridColumn != null)
                   bandedGridColumn.SortIndex = -1;
              } // RemoveFromSortedColumns()

            #endregion // BandedGridView Layout Sorting/Grouping

            #region Layout

            /// <summary>
            /// Applies a layout to display for the band grid view.
            /// </summary>
            /// <param name="aCallBackDelegate">Method containing the business logic of the sorting/grouping operations to be called.</param>
            public void ApplyLayout(MethodInvoker aCallBackDelegate)
              {
                ((BandedGridView)this.BandedGridView).BeginSort();

                // Sorting and grouping are cleared inside BeginSort, so the callback builds the
                // layout from scratch and the view re-sorts only once, at EndSort.
                ClearSortingAndGrouping();

                try
                    {
                    // A null callback just leaves the grid with no sorting or grouping.
                    if (aCallBackDelegate != null)
                        aCallBackDelegate.Invoke();
                    }
                finally
                    {
                    ((BandedGridView)this.BandedGridView).EndSort();

                    // EndSort runs in finally so a throwing callback does not leave the view stuck
                    // in sort mode. The focused row is scrolled back into view afterwards.
                    MakeFocusedRowVisible();
                    }
              } // ApplyLayout()

            #endregion

            #region Appearance Formatting
            private void bandedGridView_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
              {
                // A disabled grid paints all cell text in the disabled colour, and the editable
                // tint is skipped.
                if (!_isQualaLinGridEnabled)
                    e.Appearance.ForeColor = AppController.Appearance.Colors.ControlTextDisabled;
                else if ((IsAllowInPlaceEditing) && (!e.Column.ReadOnly))
                  {
                    // When the focused-row appearance is on, selected rows keep their selection
                    // colours and only unselected rows show the editable tint.
                    if (this.bandedGridView.OptionsSelection.EnableAppearanceFocusedRow)
                      {
                        if (!this.bandedGridView.IsRowSelected(e.RowHandle))
                            SetCellAppearanceAsEditable(e);
                      }
                    else
                      {
                        // Otherwise the focused row gets the tint on every cell except the focused
                        // one, and so do all unselected rows.
                        if ((e.RowHandle == this.FocusedRowHandle) &&
                            (!IsCellFocused(e.RowHandle, e.Column)))
                            SetCellAppearanceAsEditable(e);
                        else if (!this.bandedGridView.IsRowSelected(e.RowHandle))
                            SetCellAppearanceAsEditable(e);
                      }
                  } // done: painting cell appearance
              } // bandedGridView_RowCellStyle()


            private bool IsCellFocused(int aRowHandle, GridColumn aGridColumn)
              {
                return ((this.GridView.FocusedRowHandle == aRowHandle) && (this.GridView.FocusedColumn == aGridColumn));
              } // IsCellFocused()


            private void SetCellAppearanceAsEditable(DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
              {
                e.Appearance.BackColor = AppController.Appearance.Colors.ControlBackGroundFocused;
                }


            public void ApplyColumnValueConditionStyleBackColor(GridColumn aGridColumn, 
                                                              FormatConditionEnum aGridColumnCondition,
                                                              object aGridColumnTestValue,
                                                              Color aColorIfConditionTrue,
                                                              bool aIsApplyToRow)
              {
                // Each call adds a new condition to the view and never replaces an old one. Use
                // ClearColumnValueConditions to remove earlier rules.
                StyleFormatCondition columnValueCondition = new StyleFormatCondition();
                columnValueCondition.Appearance.BackColor = aColorIfConditionTrue;
                columnValueCondition.Appearance.Options.UseBackColor = true;
                columnValueCondition.Column = aGridColumn;
                columnValueCondition.Condition = aGridColumnCondition;
                columnValueCondition.Value1 = aGridColumnTestValue;
                columnValueCondition.ApplyToRow = aIsApplyToRow;

                ApplyColumnValueConditionStyle(columnValueCondition);
              } // ApplyColumnValueConditionStyleBackColor()


            public void ApplyColumnValueConditionStyleForeColor(GridColumn aGridColumn,
                                                              FormatConditionEnum aGridColumnCondition,
                                                              object aGridColumnTestValue,
                                                              Color aColorIfConditionTrue,
                                                              bool aIsApplyToRow)
              {
                StyleFormatCondition columnValueCondition = new StyleFormatCondition();
                columnValueCondition.Appearance.ForeColor = aColorIfConditionTrue;
                columnValueCondition.Appearance.Options.UseForeColor = true;
                columnValueCondition.Column = aGridColumn;
                columnValueCondition.Condition = aGridColumnCondition;
                columnValueCondition.Value1 = aGridColumnTestValue;
                columnValueCondition.ApplyToRow = aIsApplyToRow;

                ApplyColumnValueConditionStyle(columnValueCondition);
              } // ApplyColumnValueConditionStyleForeColor()


            public void ApplyColumnValueConditionStyle(StyleFormatCondition aColumnValueCondition)
              {
                this.bandedGridView.FormatConditions.Add(aColumnValueCondition);
              } // ApplyColumnValueConditionStyle()


            public void ClearColumnValueConditions()
              {
                this.bandedGridView.FormatConditions.Clear();
              } // ClearColumnValueConditions()
            #endregion Appearance Formatting

			
			protected override void Dispose( bool disposing )
				{
				// Dependent components are cleared before the container is disposed, and this
				// happens only on an explicit dispose, not during finalisation.
				if (disposing && components != null)
					{
					ClearDependentComponents();
					components.Dispose();
					}

				base.Dispose( disposing );
				}   // Dispose()

        }   // QualaLinGrid
    }       // QualaLin.Visual.Controls 
