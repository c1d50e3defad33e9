/*
 * Nested helper types of the grid: a design-time designer, a component that groups the grid's
 * action objects, and a component that exposes layout options. GridActionProperties creates seven
 * actions and stores them in the grid's own fields, so its properties, indexer and enumerator all
 * return the same instances; it also disposes them. DoRefreshingGridActionState recomputes each
 * enumerated action's enabled state from its design-time state and the user's security attribute,
 * lets subscribers override the result, and then applies it. GridLayoutProperties keeps no values
 * of its own and forwards every property to the grid or its layout adapter. After a dialog edit,
 * the designer raises change notifications for a fixed list of property paths so the designer host
 * records the component as changed.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Drawing.Design;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPrinting;
using QualaLin.BusinessObjects.General;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Data.Utils;
using QualaLin.NonVisual.Support;


namespace QualaLin.Visual.Controls
{	
	#region ---------------------------- QualaLinGrid --------------------------
	public sealed partial class QualaLinGrid : QualaLinUserControl, ISupportInitialize
	{		
		#region static fields
		/// <summary>
		/// These static pens and colours are created once for the type from the appearance settings
		/// and shared by every grid instance.
		/// </summary>
		private static readonly Pen _penDivider = new Pen(AppController.Appearance.Colors.Divider);
		private static readonly Pen _penControlBorder = new Pen(AppController.Appearance.Colors.ControlBorder);
		private static readonly Pen _penBackGround = new Pen(AppController.Appearance.Colors.ApplicationBackGround, 3);
		/// <summary>
		/// A fixed RGB colour, unlike the fields above, which come from the appearance settings.
		/// </summary>
		private static readonly Color _colorTotalText = Color.FromArgb(106,94,87);
		#endregion

		#region ----------------------------	QualaLinGridControlDesigner Class -------------------------
		public class QualaLinGridControlDesigner : ControlDesigner
		{
			#region private field
			private DesignerVerbCollection	_verbs;
			#endregion

			/// <summary>
			/// Builds two verbs once per designer and hands them out through Verbs: "Customize"
			/// runs CustomizeGrid, and "Design-Time Presentation" runs EditGridLayout.
			/// </summary>
			public QualaLinGridControlDesigner()
			{
				DesignerVerb[] myDesignerVerbs = new DesignerVerb[]{
									new DesignerVerb("Customize", new System.EventHandler(CustomizeGrid)),
				                   new DesignerVerb("Design-Time Presentation", new System.EventHandler(EditGridLayout))};
				_verbs = new DesignerVerbCollection(myDesignerVerbs);
			}

			public override DesignerVerbCollection Verbs
			{
				get
				{
					return _verbs;
				}
			}

			/// <summary>
			/// Uses an as-cast, so this yields null if the designed control is not a QualaLinGrid.
			/// </summary>
			private QualaLinGrid QualaLinGridControl
			{
				get
				{
					return this.Control as QualaLinGrid;
				}
			}

			/// <summary>
			/// Passes the property list through QualaLinSupport.FilterGeneralProperties before the
			/// base designer's post-filtering runs.
			/// </summary>
			protected override void  PostFilterProperties(IDictionary aProperties)
			{
				base.PostFilterProperties(QualaLinSupport.FilterGeneralProperties(aProperties));
			}


			/// <summary>
			/// Raises a notification for each grid action's Enabled, Visible and
			/// RequiredSecurityAttribute, then for the edit-support settings. Every call passes the
			/// current value as both the old and the new value, so only the notification itself
			/// reaches the host.
			/// </summary>
			private void NotifyID_IntegratedEdit()
			{
				foreach (GridAction myGridAction in QualaLinGridControl.GridActions)
				{
					SetPropertyValue(QualaLinGridControl, "GridActions[gridAction].Enabled", myGridAction.Enabled, myGridAction.Enabled);
					SetPropertyValue(QualaLinGridControl, "GridActions[gridAction].Visible", myGridAction.IsButtonVisible, myGridAction.IsButtonVisible);
					SetPropertyValue(QualaLinGridControl, "GridActions[gridAction].RequiredSecurityAttribute", myGridAction.RequiredSecurityAttribute, myGridAction.RequiredSecurityAttribute);
				}

				SetPropertyValue(QualaLinGridControl, "GridEntityEditSupport.Enabled", QualaLinGridControl.GridEntityEditSupport.Enabled, QualaLinGridControl.GridEntityEditSupport.Enabled);
				SetPropertyValue(QualaLinGridControl, "GridEntityEditSupport.IsAutoSaveEntityChanges", QualaLinGridControl.GridEntityEditSupport.Enabled, QualaLinGridControl.GridEntityEditSupport.IsAutoSaveEntityChanges);
				SetPropertyValue(QualaLinGridControl, "GridEntityEditSupport.IsAutoValidateEntity", QualaLinGridControl.GridEntityEditSupport.Enabled, QualaLinGridControl.GridEntityEditSupport.IsAutoValidateEntity);
				SetPropertyValue(QualaLinGridControl, "GridEntityEditSupport.IsUseEditEntityPlugin", QualaLinGridControl.GridEntityEditSupport.Enabled, QualaLinGridControl.GridEntityEditSupport.IsUseEditEntityPlugin);
				SetPropertyValue(QualaLinGridControl, "GridEntityEditSupport.EditEntityPluginGuid", QualaLinGridControl.GridEntityEditSupport.EditEntityPluginGuid, QualaLinGridControl.GridEntityEditSupport.EditEntityPluginGuid);
				SetPropertyValue(QualaLinGridControl, "GridEntityEditSupport.RemoveSingleEntityMessage", QualaLinGridControl.GridEntityEditSupport.RemoveSingleEntityMessage, QualaLinGridControl.GridEntityEditSupport.RemoveSingleEntityMessage);
				SetPropertyValue(QualaLinGridControl, "GridEntityEditSupport.RemoveMultipleEntityMessage", QualaLinGridControl.GridEntityEditSupport.RemoveMultipleEntityMessage, QualaLinGridControl.GridEntityEditSupport.RemoveMultipleEntityMessage);
				SetPropertyValue(QualaLinGridControl, "GridEntityEditSupport.DataModifySettings.IsPersistAfterModify",	QualaLinGridControl.GridEntityEditSupport.DataModifySettings.IsPersistAfterModify, QualaLinGridControl.GridEntityEditSupport.DataModifySettings.IsPersistAfterModify);
				SetPropertyValue(QualaLinGridControl, "GridEntityEditSupport.DataModifySettings.BeforeModifyAction", QualaLinGridControl.GridEntityEditSupport.DataModifySettings.BeforeModifyAction, QualaLinGridControl.GridEntityEditSupport.DataModifySettings.BeforeModifyAction);
				SetPropertyValue(QualaLinGridControl, "GridEntityEditSupport.DataModifySettings.AfterPersistAction", QualaLinGridControl.GridEntityEditSupport.DataModifySettings.AfterPersistAction, QualaLinGridControl.GridEntityEditSupport.DataModifySettings.AfterPersistAction);
			}

			/// <summary>
			/// Covers the grid-level, layout, border and print settings that the Customize dialog
			/// can change, using the same old-equals-new pattern as NotifyID_IntegratedEdit.
			/// </summary>
			private void NotifyID_CustomizeProperties()
			{

				SetPropertyValue(QualaLinGridControl, "IsAllowInPlaceEditing", QualaLinGridControl.IsAllowInPlaceEditing, QualaLinGridControl.IsAllowInPlaceEditing);
				SetPropertyValue(QualaLinGridControl, "GridToolbarVisible", QualaLinGridControl.GridToolbarVisible, QualaLinGridControl.GridToolbarVisible);
				SetPropertyValue(QualaLinGridControl, "GridLayout.IsLoadDataOnInitialize", QualaLinGridControl.GridLayout.IsLoadDataOnInitialize, QualaLinGridControl.GridLayout.IsLoadDataOnInitialize);
				SetPropertyValue(QualaLinGridControl, "GridLayout.IsUseInitialDesignTimePresentation", QualaLinGridControl.GridLayout.IsUseInitialDesignTimePresentation, QualaLinGridControl.GridLayout.IsUseInitialDesignTimePresentation);

				SetPropertyValue(QualaLinGridControl, "IsAutoExpandAllGroups", QualaLinGridControl.IsAutoExpandAllGroups, QualaLinGridControl.IsAutoExpandAllGroups);
				SetPropertyValue(QualaLinGridControl, "BorderLines.TopMenuLine", QualaLinGridControl.BorderLines.Top, QualaLinGridControl.BorderLines.Top);
				SetPropertyValue(QualaLinGridControl, "BorderLines.Left", QualaLinGridControl.BorderLines.Left, QualaLinGridControl.BorderLines.Left);
				SetPropertyValue(QualaLinGridControl, "BorderLines.Right", QualaLinGridControl.BorderLines.Right, QualaLinGridControl.BorderLines.Right);
				SetPropertyValue(QualaLinGridControl, "BorderLines.Bottom", QualaLinGridControl.BorderLines.Bottom, QualaLinGridControl.BorderLines.Bottom);

				SetPropertyValue(QualaLinGridControl, "GridTitle", QualaLinGridControl.GridTitle, QualaLinGridControl.GridTitle);
				SetPropertyValue(QualaLinGridControl, "GridLayout.DataSupplier", QualaLinGridControl.GridLayout.DataSupplier, QualaLinGridControl.GridLayout.DataSupplier);
				SetPropertyValue(QualaLinGridControl, "GridLayout.PresentationSupplier", QualaLinGridControl.GridLayout.PresentationSupplier, QualaLinGridControl.GridLayout.PresentationSupplier);
				SetPropertyValue(QualaLinGridControl, "GridLayout.BindingName", QualaLinGridControl.GridLayout.BindingName, QualaLinGridControl.GridLayout.BindingName);

				SetPropertyValue(QualaLinGridControl, "GridPrintInfo.ReportTitle", QualaLinGridControl.GridPrintInfo.ReportTitle, QualaLinGridControl.GridPrintInfo.ReportTitle);
				SetPropertyValue(QualaLinGridControl, "GridPrintInfo.ReportSubTitle", QualaLinGridControl.GridPrintInfo.ReportSubTitle, QualaLinGridControl.GridPrintInfo.ReportSubTitle);
				SetPropertyValue(QualaLinGridControl, "GridPrintInfo.IsLandscape", QualaLinGridControl.GridPrintInfo.IsLandscape, QualaLinGridControl.GridPrintInfo.IsLandscape);

			}

			/// <summary>
			/// Looks up the property by name on the component, then raises changing before changed,
			/// the order the change service expects for one edit. A name that is not a top-level
			/// property of the component yields a null descriptor, which is passed on as is.
			/// </summary>
			private void SetPropertyValue(Component aComponent, string aProperty, object aOldValue, object aNewValue)
			{
				PropertyDescriptor myDescriptor = TypeDescriptor.GetProperties(aComponent)[aProperty];
				RaiseComponentChanging(myDescriptor);
				this.RaiseComponentChanged(myDescriptor, aOldValue, aNewValue);
			}


			/// <summary>
			/// Opens the layout editor through the grid's adapter, then raises a notification so
			/// the host treats the component as modified.
			/// </summary>
			private void EditGridLayout(object sender, EventArgs e)
			{
				QualaLinGridControl.gridLayoutAdapter.EditLayout();
				NotifyID_LayoutChanged();
			}

			private void NotifyID_LayoutChanged()
			{
				SetPropertyValue(this.QualaLinGridControl, "GridLayout.IsLoadDataOnInitialize", QualaLinGridControl.GridLayout.IsLoadDataOnInitialize, QualaLinGridControl.GridLayout.IsLoadDataOnInitialize);
			}


		/// <summary>
		/// Notifications are raised only when FrmCustomize.Edit returns true; otherwise the
		/// designer is not told that anything changed.
		/// </summary>
		private void CustomizeGrid(object sender, System.EventArgs e)
		{
			if (FrmCustomize.Edit(QualaLinGridControl)) 
			{
				NotifyID_CustomizeProperties();
				NotifyID_IntegratedEdit();
			}
		}


		}
		#endregion

		#region ----------------------------	GridActionProperties Class -------------------------
		/// <summary>
		/// Does not own the actions as fields of its own: they live on the grid, and this component
		/// creates them, exposes them to the designer and disposes them.
		/// </summary>
		public class GridActionProperties : Component, IEnumerable
		{
			#region global field
			private QualaLinGrid				_qualaLinGrid;
			/// <summary>
			/// Backs the RefreshingGridActionState event so that Dispose can drop every subscriber
			/// at once.
			/// </summary>
			private GridActionEventHandler	_refreshingGridActionState;
			#endregion

			/// <summary>
			/// Creates six GridAction objects, each with its action type, required security
			/// attribute and matching grid bar item. Add, Remove, Copy and Save require Edit, while
			/// Edit and Refresh require View. Close is a GridActionClose built from the bar manager
			/// instead. The grid's bar items are read at this point, so they must already exist.
			/// </summary>
			public GridActionProperties(QualaLinGrid aQualaLinGrid, BarManager aGridBarManager)
			{
				_qualaLinGrid = aQualaLinGrid;

				_qualaLinGrid._gridActionAdd = new GridAction(GridActionEnum.Add,
					SecurityAttributeEnum.Edit, 
					_qualaLinGrid.barItemAddRow, 
					_qualaLinGrid);
				
				_qualaLinGrid._gridActionEdit = new GridAction(GridActionEnum.Edit,
					SecurityAttributeEnum.View, 
					_qualaLinGrid.barItemEditRow, 
					_qualaLinGrid);

				_qualaLinGrid._gridActionRemove = new GridAction(GridActionEnum.Remove,
					SecurityAttributeEnum.Edit, 
					_qualaLinGrid.barItemRemoveRow, 
					_qualaLinGrid);
				
				_qualaLinGrid._gridActionRefresh = new GridAction(GridActionEnum.Refresh,
					SecurityAttributeEnum.View, 
					_qualaLinGrid.barItemRefresh, 
					_qualaLinGrid);
				
				_qualaLinGrid._gridActionCopy = new GridAction(GridActionEnum.Copy,
					SecurityAttributeEnum.Edit, 
					_qualaLinGrid.barItemCopy, 
					_qualaLinGrid);
				
				_qualaLinGrid._gridActionSave = new GridAction(GridActionEnum.Save,
					SecurityAttributeEnum.Edit, 
					_qualaLinGrid.barItemSaveChanges, 
					_qualaLinGrid);

				_qualaLinGrid._gridActionClose = new GridActionClose(GridActionEnum.Close, this._qualaLinGrid,
					aGridBarManager);				
			}

			/// <summary>
			/// Disposes all seven actions and clears the references. Because of the null check, a
			/// second Dispose does nothing beyond the base call. After disposal, the properties,
			/// indexer and enumerator cannot be used, since _qualaLinGrid is null.
			/// </summary>
			protected override void Dispose(bool disposing)
			{
				if (disposing)
				{
					if (_qualaLinGrid != null)
					{
						_qualaLinGrid._gridActionAdd.Dispose();
						_qualaLinGrid._gridActionEdit.Dispose();				
						_qualaLinGrid._gridActionRemove.Dispose();
						_qualaLinGrid._gridActionRefresh.Dispose();
						_qualaLinGrid._gridActionCopy.Dispose();
						_qualaLinGrid._gridActionSave.Dispose();
						_qualaLinGrid._gridActionClose.Dispose();

						_qualaLinGrid = null;
						_refreshingGridActionState = null;
					}
				}
				base.Dispose(disposing);
			}

			
			#region public indexers
			/// <summary>
			/// Maps six enum values to the grid's fields; any other value, including Close, throws
			/// ApplicationException.
			/// </summary>
			public GridAction this[GridActionEnum aGridAction]
			{
				get
				{
					switch (aGridAction)
					{
						case GridActionEnum.Add:
							return _qualaLinGrid._gridActionAdd;
						case GridActionEnum.Edit:
							return _qualaLinGrid._gridActionEdit;
						case GridActionEnum.Remove:
							return _qualaLinGrid._gridActionRemove;
						case GridActionEnum.Refresh:
							return _qualaLinGrid._gridActionRefresh;
						case GridActionEnum.Copy:
							return _qualaLinGrid._gridActionCopy;
						case GridActionEnum.Save:
							return _qualaLinGrid._gridActionSave;
					}
	
					throw new ApplicationException("Unsupported GridAction.");
				}
			}
			#endregion


			#region public properties
			/// <summary>
			/// Content serialization makes the designer write the action's own properties rather
			/// than a new object, and ExpandableObjectConverter shows the action as an expandable
			/// node in the property grid; the other action properties use the same attributes.
			/// </summary>
			[Category("QualaLin")]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
			[TypeConverter(typeof(ExpandableObjectConverter))]
			public GridAction Add
			{
				get
				{
					return this._qualaLinGrid._gridActionAdd;
				}
			}
	
			[Category("QualaLin")]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
			[TypeConverter(typeof(ExpandableObjectConverter))]
			public GridAction Edit
			{
				get
				{
					return this._qualaLinGrid._gridActionEdit;
				}
			}
	
			[Category("QualaLin")]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
			[TypeConverter(typeof(ExpandableObjectConverter))]
			public GridAction Copy
			{
				get
				{
					return this._qualaLinGrid._gridActionCopy;
				}
			}
	
			[Category("QualaLin")]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
			[TypeConverter(typeof(ExpandableObjectConverter))]
			public GridAction Remove
			{
				get
				{
					return this._qualaLinGrid._gridActionRemove;
				}
			}
	
			[Category("QualaLin")]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
			[TypeConverter(typeof(ExpandableObjectConverter))]
			public GridAction Refresh
			{
				get
				{
					return _qualaLinGrid._gridActionRefresh;
				}
			}
	
			[Category("QualaLin")]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
			[TypeConverter(typeof(ExpandableObjectConverter))]
			public GridAction Save
			{
				get
				{
					return _qualaLinGrid._gridActionSave;
				}
			}

			/// <summary>
			/// Typed as GridActionClose rather than GridAction, so callers get the close action's
			/// own members.
			/// </summary>
			[Category("QualaLin")]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
			[TypeConverter(typeof(ExpandableObjectConverter))]
			public GridActionClose Close
			{
				get
				{
					return _qualaLinGrid._gridActionClose;
				}
			}
	
			#endregion
			
			#region ------------------- public events ------------
			[Category("QualaLin")]
			[ParenthesizePropertyName(true)]
			[Description("Use this event to manually control the Enabled state of the GridAction. The Enabled state passed in the EventArgs parameter accounts for Designtime State and Security.")]
			public event GridActionEventHandler RefreshingGridActionState
			{
				// Explicit add and remove store handlers in the private delegate field rather than
				// in a compiler-generated one.
				add
				{
					_refreshingGridActionState += value;
				}
				remove
				{
					_refreshingGridActionState -= value;
				}
			}
			#endregion

			#region -- DoRefreshingGridActionState --
			/// <summary>
			/// Does nothing at design time or before the grid's EndInit has run. For each
			/// enumerated action, enabled starts as design-time enabled AND user attribute &gt;=
			/// required attribute. For example, an action enabled at design time whose required
			/// attribute is above the user's attribute starts as false, but a subscriber may still
			/// set it to true.
			/// </summary>
			internal void DoRefreshingGridActionState()
			{
				if (!_qualaLinGrid.DesignMode && _qualaLinGrid._isISupportInitalizeEndInitCalled)
				{
					foreach (GridAction myGridAction in this)
					{
						bool myEnabled = 
							myGridAction.EnabledStateAtDesignTime && 
							(AppController.Security.UserSecurityAttribute >= myGridAction.RequiredSecurityAttribute);

						GridActionEventArgs myGridActionEventArgs = new GridActionEventArgs(myGridAction.GridActionType, myEnabled);

						// Every subscriber gets the same args object, so with several handlers the
						// last one to write IsEnabled decides the value.
						if (_refreshingGridActionState != null)
						{
							_refreshingGridActionState(this, myGridActionEventArgs);
							myEnabled = myGridActionEventArgs.IsEnabled;
						}
				
						myGridAction.SetEnabled(myEnabled);
					}
				}
			}
			#endregion


			#region Implementation of IEnumerable
			/// <summary>
			/// Builds a fresh array on each call in the order Add, Edit, Copy, Refresh, Remove,
			/// Save. Close is not included, so DoRefreshingGridActionState and any foreach over
			/// this component skip it.
			/// </summary>
			public IEnumerator GetEnumerator()
			{
				return new GridActionEnumerator(new GridAction[] {
					_qualaLinGrid._gridActionAdd, 
					_qualaLinGrid._gridActionEdit, 
					_qualaLinGrid._gridActionCopy, 
					_qualaLinGrid._gridActionRefresh, 
					_qualaLinGrid._gridActionRemove, 
					_qualaLinGrid._gridActionSave});
			}
			#endregion

		}
		#endregion

		#region ----------------------------	GridLayoutProperties Class -------------------------
		/// <summary>
		/// Each property reads or writes either a grid field or the grid's gridLayoutAdapter, so
		/// this component holds nothing but the grid reference.
		/// </summary>
		public class GridLayoutProperties : Component
		{
			#region global field
			private QualaLinGrid	_qualaLinGrid;
			#endregion
			
			#region Constructor
			public GridLayoutProperties(QualaLinGrid aQualaLinGrid)
			{
				_qualaLinGrid = aQualaLinGrid;
			}
			#endregion

			/// <summary>
			/// Only the grid reference is released; after this, every property access fails because
			/// the reference is null.
			/// </summary>
			protected override void Dispose(bool disposing)
			{
				if (disposing)
				{
					this._qualaLinGrid = null;
				}
				base.Dispose(disposing);
			}

			#region public properties
			/// <summary>
			/// Stored in a field on the grid itself rather than on the layout adapter.
			/// </summary>
			[Category("QualaLin")]
			[Description("Controls whether the DesignTime grid presentation is used when QualaLinGrid is initialized. You can use this option under any circumstances including when you specify a binding name.")]
			[DefaultValue(false)]
			public bool IsUseInitialDesignTimePresentation
			{
				get
				{
					return _qualaLinGrid._isUseInitialDesignTimePresentation;
				}
				set
				{
					_qualaLinGrid._isUseInitialDesignTimePresentation = value;
				}
			}
	
			[Category("QualaLin")]
			[Description("Specify BindingName when either the presentation or data is supplied by a binding.")]
			[DefaultValue(null)]
			public string BindingName
			{
				get
				{
					return this._qualaLinGrid.gridLayoutAdapter.LayoutDefinitionName;
				}
				set
				{
					this._qualaLinGrid.gridLayoutAdapter.LayoutDefinitionName = value;
				}
			}
	
			[Category("QualaLin")]
			[Description("Controls whether data is loaded when the component initializes.")]
			[DefaultValue(true)]
			public bool IsLoadDataOnInitialize
			{
				get
				{
					return this._qualaLinGrid.gridLayoutAdapter.IsLoadDataOnInitialize;
				}
				set
				{
					this._qualaLinGrid.gridLayoutAdapter.IsLoadDataOnInitialize = value;
				}
			}
	
	
			/// <summary>
			/// Read-only: it returns the adapter's own collection, and Content serialization makes
			/// the designer write the collection's items instead of assigning a new collection.
			/// </summary>
			[Category("QualaLin")]
			[Description("Specify a collection of Layout Query Parameters if data is supplied by a binding.")]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
			[TypeConverter(typeof(ExpandableObjectConverter))]
			[DefaultValue(null)]
			public LayoutQueryParameterCollection BindingQueryParameters
			{
				get
				{
					return this._qualaLinGrid.gridLayoutAdapter.LayoutQueryParameters;
				}
			}
	
	
			/// <summary>
			/// DefaultValue only tells the designer when to skip serialization and mark the value
			/// as unchanged; it does not set the adapter's initial value. The same holds for
			/// DataSupplier below.
			/// </summary>
			[Description("Controls how the presentation layout is supplied to QualaLinGrid. The Binding type allows you to save the layout to persistant storage.")]
			[DefaultValue(PresentationSupplierEnum.Custom)]
			public PresentationSupplierEnum PresentationSupplier
			{
				get
				{
					return this._qualaLinGrid.gridLayoutAdapter.PresentationSupplier;
				}
				set
				{
					this._qualaLinGrid.gridLayoutAdapter.PresentationSupplier = value;
				}
			}
	
			[Description("Controls how data is supplied to QualaLinGrid. When using Custom, you must supply data via the GetData event of QualaLinGrid.")]
			[DefaultValue(DataSupplierEnum.Binding)]
			public DataSupplierEnum DataSupplier
			{
				get
				{
					return this._qualaLinGrid.gridLayoutAdapter.DataSupplier;
				}
				set
				{
					this._qualaLinGrid.gridLayoutAdapter.DataSupplier = value;
				}
			}
			#endregion
		}
		#endregion
	}
	#endregion
}
