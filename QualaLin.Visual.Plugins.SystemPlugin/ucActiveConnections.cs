/*
 * Shows the remoting registrations returned by the remote service in a grid and exposes the
 * selected rows as registration objects. The host calls Initialize first, which stores its
 * arguments, reads an optional ActiveConnectionsOptions from the first parameter to decide whether
 * multi-selection is on, and binds the grid. The grid's GetData event then fetches the list and
 * caches it in _activeConnections. FocusedConnectionRemotingRegistrationInfo maps the selected row
 * handles back into that cached list, so it relies on the grid having been filled through GetData.
 */
using System;
using System.Collections.Generic;

using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;
using QualaLin.Visual.Controls;
using QualaLin.Visual.Core;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace QualaLin.Visual.Plugins.SystemPlugin
{
    public partial class ucActiveConnections : QualaLinUserControl, IQualaLinUserControl
    {
        private IAppHost _appHost;
        private RemoteMachineConnection _connection;
        private EventHandler _notifyParentControlRefresh;
        private EventHandler<RemoteTaskExecutionRequestEventArgs> _notifyParentControlExecuteTask;
        private object[] _parameters;
        private ActiveConnectionsOptions _activeConnectionsOptions;
        private List<RemotingRegistrationInfo> _activeConnections;

        public ucActiveConnections()
        {
            InitializeComponent();
        }

        void IQualaLinUserControl.Initialize(IAppHost aAppHost, RemoteMachineConnection aConnection,
                                         EventHandler aNotifyParentControlRefresh,
                                         EventHandler<RemoteTaskExecutionRequestEventArgs> aNotifyParentExecuteTask,
                                         params object[] aParameters)
        {
            _appHost = aAppHost;
            _connection = aConnection;
            _notifyParentControlRefresh = aNotifyParentControlRefresh;
            _notifyParentControlExecuteTask = aNotifyParentExecuteTask;
            _parameters = aParameters;

            // The first parameter is cast without a type check, so it must be an
            // ActiveConnectionsOptions or null; a null or empty parameter array leaves the options
            // null, which means single selection.
            _activeConnectionsOptions = (_parameters != null && _parameters.Length > 0)
                                            ? (ActiveConnectionsOptions) _parameters[0]
                                            : null;
            var isMultiSelect =    _activeConnectionsOptions != null && _activeConnectionsOptions.IsMultiSelect;

            qualaLinGridActiveConnections.Initialize(_appHost, PluginHost.DatabaseSession);
            qualaLinGridActiveConnections.Focus();

            qualaLinGridActiveConnections.BandedGridView.OptionsSelection.MultiSelect = isMultiSelect;

            // Selection is reset to the first row only when multi-select is on and the grid
            // already has rows; with zero rows nothing is selected.
            if (isMultiSelect && qualaLinGridActiveConnections.BandedGridView.RowCount > 0)
            {
                qualaLinGridActiveConnections.BandedGridView.ClearSelection();
                qualaLinGridActiveConnections.BandedGridView.SelectRow(0);
            }
        }

        void IQualaLinUserControl.Refresh()
        {
            qualaLinGridActiveConnections.RefreshData();
        }

        #region QualaLinGrid event handlers

        private void qualaLinGridActiveConnections_GetData(object aSender, GetDataEventHandlerArgs aEventArgs)
        {
            // The same list is both handed to the grid and kept in the field, so data source
            // indexes reported by the grid point straight into _activeConnections.
            aEventArgs.Object =  _activeConnections = AppController.Task.RemoteService.GetAllRegistrationInfos();
        }

        public RemotingRegistrationInfo[] FocusedConnectionRemotingRegistrationInfo
        {
            get
            {
                // Returns one entry per selected row, in the order of SelectedRowHandles, or null
                // rather than an empty array when nothing is selected.
                if (qualaLinGridActiveConnections.SelectedRowHandles.Length > 0)
                {
                    var remotingRegistrationInfos = new RemotingRegistrationInfo[qualaLinGridActiveConnections.SelectedRowHandles.Length];
                    for (var i = 0; i < qualaLinGridActiveConnections.SelectedRowHandles.Length; i ++)
                    {
                        // Row handles follow the grid's current sort, so each handle is converted
                        // to a data source index before the lookup; for example, if sorting puts
                        // list item 3 in the first visible row, that row's handle resolves to
                        // index 3.
                        var rowIndex = qualaLinGridActiveConnections.BandedGridView.GetDataSourceRowIndex(qualaLinGridActiveConnections.SelectedRowHandles[i]);
                        remotingRegistrationInfos[i] = _activeConnections[rowIndex];
                    }
                    return remotingRegistrationInfos;
                }
                else
                    return null;
            }
        }

        #endregion
    }
}
