/*
 * Links a BarManager's close button to the grid. A click raises this component's Click event when
 * anything has subscribed; otherwise, once the grid's layout adapter is initialized, it asks the
 * app host to close the selected plugin item. The constructor subscribes to CloseButtonClick, and
 * Dispose unsubscribes and clears the handlers and grid reference, so the bar manager no longer
 * reaches this component.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraBars;

namespace QualaLin.Visual.Controls
{
    #region GridActionClose
    [DesignTimeVisible(false)]
    public sealed class GridActionClose : Component
    {
        private QualaLinGrid _qualaLinGrid;
        private GridActionEnum _gridActionType;
        private BarManager _gridBarManager;
        public EventHandler _click;

        /// <summary> 
        /// The Click event is the standard interface for this action.
        /// </summary>
        [Description("Fires when click events are generated from the Grid Toolbar.")]
        [Category("QualaLin")]
        public event EventHandler Click
        {
            add { _click += value; }
            remove { _click -= value; }
        }

        /// <summary>
        /// Reading this property raises Click with null event args when there are subscribers and
        /// then returns true. With no subscribers it returns false, which lets the close handler
        /// fall back to closing the plugin item.
        /// </summary>
        [Browsable(false)]
        public bool IsEventHandled
        {
            get 
            {
                bool eventNotHandled = true;
                if (_click != null)
                	_click(this, null);
				else
					eventNotHandled = false;
				return eventNotHandled; 
            }
        }

        public GridActionClose(GridActionEnum aGridActionType, QualaLinGrid aQualaLinGrid,
                               BarManager aQualaLinGridBarManager)
        {
            _gridActionType = aGridActionType;
            _qualaLinGrid = aQualaLinGrid;
            _gridBarManager = aQualaLinGridBarManager;

            HookBarManagerCloseButtonClick();
        }

        private void OnGridBarManagerCloseButtonClick(object sender, EventArgs e)
        {
            // The app-host call is skipped while the layout adapter is not initialized.
            if (!IsEventHandled && _qualaLinGrid.gridLayoutAdapter.IsInitialized)
                _qualaLinGrid.gridLayoutAdapter.AppHost.ClosePluginItem(_qualaLinGrid.gridLayoutAdapter.AppHost.SelectedPluginItem);
        }

        private void HookBarManagerCloseButtonClick()
        {
            _gridBarManager.CloseButtonClick += OnGridBarManagerCloseButtonClick;
        }

        private void UnHookBarManagerCloseButtonClick()
        {
            _gridBarManager.CloseButtonClick -= OnGridBarManagerCloseButtonClick;
        }

        /// <summary>
        /// Clearing _click drops every subscriber at once. Unhooking removes the bar manager's
        /// delegate, which would otherwise keep a reference to this component.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _click = null;
                _qualaLinGrid = null;
                UnHookBarManagerCloseButtonClick();
            }
            base.Dispose(disposing);
        }

        [Browsable(false)]
        public GridActionEnum GridActionType
        {
            get { return _gridActionType; }
        }

        private bool _isButtonVisible = false;
        /// <summary>
        /// The setter writes through to the bar manager's ShowCloseButton. The constructor does not
        /// push the default false, so the bar manager keeps its own setting until this setter runs.
        /// </summary>
        [Description("Controls the buttons Visibility on the Toolbar.")]
        [DefaultValue(false)]
        public bool IsButtonVisible
        {
            get { return _isButtonVisible; }
            set { _isButtonVisible = _gridBarManager.ShowCloseButton = value; }
        }
    }
    #endregion
}
