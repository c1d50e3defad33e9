/*
 * Finds each non-abstract type assignable to IBootstrapper in the assemblies AppController lists
 * for the application directory. Each is created through Utils.CreateInstance from its assembly's
 * file name and type name, then Execute is called on each in discovery order.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
//
namespace QualaLin.NonVisual.Support
{
	public class BootstrapService
	{
		#region Public Methods

		public void RegisterAllBootstrappers()
		{
			// The list is complete before any Execute runs, so a single load or construction
			// failure stops every bootstrapper.
			foreach( IBootstrapper bootstrapper in GetAllBootstrappers() )
				RegisterBootstrapper( bootstrapper );
		}

		#endregion

		#region Helper Methods

		public List<IBootstrapper> GetAllBootstrappers()
		{
			List<IBootstrapper> bootstrappers = new List<IBootstrapper>();
			foreach( Assembly assembly in AppController.GetApplicationAssembliesInApplicationCurrentDirectory() )
			{
				Type[] allTypesInAssembly = Utils.LoadTypesFromAssembly( assembly );
				foreach( Type type in allTypesInAssembly )
				{
					if( !type.IsAbstract && typeof( IBootstrapper ).IsAssignableFrom( type ) )
					{
						// is a concrete class
						bootstrappers.Add( Utils.CreateInstance<IBootstrapper>( Path.GetFileName( assembly.CodeBase ), type.FullName ) );
					}
				}
			}
			return bootstrappers;
		}

		public void RegisterBootstrapper( IBootstrapper aBootstrapper )
		{
			aBootstrapper.Execute();
		}

		#endregion
	}
}
