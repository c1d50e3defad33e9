/*
 * Gives a component a run-time ISite without a designer. It hands back the wrapped component and
 * its own new Container, reports DesignMode as false and a fixed name, and returns no services.
 */
using System;
using System.ComponentModel;


namespace QualaLin.Visual.Controls
{
	internal class DevExpressComponentSiteForRunTime : ISite, IServiceProvider
	{
		//---------------------------------------------------------------------
		private IComponent _component;
		/// <summary>
		/// Each site gets its own Container. The component is not added to it here.
		/// </summary>
		private Container _container = new Container();
		//---------------------------------------------------------------------

		/// <summary>
		/// Initializes a new instance of the <see cref="DevExpressComponentSiteForRunTime"/> class.
		/// </summary>
		/// <param name="aComponent">A component.</param>
		public DevExpressComponentSiteForRunTime(IComponent aComponent)
		{
			_component = aComponent;
		}
		//---------------------------------------------------------------------

		IComponent ISite.Component
		{
			get { return _component; }
		}
		//---------------------------------------------------------------------

		IContainer ISite.Container
		{
			get { return _container; }
		}
		//---------------------------------------------------------------------

		bool ISite.DesignMode
		{
			// Always false, so code that checks Site.DesignMode takes its run-time path.
			get { return false; }
		}
		//---------------------------------------------------------------------

		string ISite.Name
		{
			get { return "NoName"; }
			// Assignments are dropped, so Name always reads "NoName".
			set { }
		}
		//---------------------------------------------------------------------

		object IServiceProvider.GetService(Type aServiceType)
		{
			// Every service request gets null, whatever type is asked for.
			return null;
		}
		//---------------------------------------------------------------------
	}
}
