/*
 * Defines the contract a plugin user control implements: it is initialized once with host, remote
 * connection, parent callbacks and extra parameters, then refreshed on demand.
 */
using QualaLin.Visual.Core;
using QualaLin.NonVisual.Support;
using System;

namespace QualaLin.Visual.Plugins.SystemPlugin
{
	interface IQualaLinUserControl
	{
		void Initialize(IAppHost aAppHost, RemoteMachineConnection aConnection, System.EventHandler aNotifyParentControlRefresh, System.EventHandler<RemoteTaskExecutionRequestEventArgs> aNotifyParentExecuteTask, params object[] aParameters);
		void Refresh();
	}
}
