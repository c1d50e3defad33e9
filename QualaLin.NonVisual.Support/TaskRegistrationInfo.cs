/*
 * Holds a task's class name, assembly file name, target machine, GUID and two flags. Only an
 * internal constructor fills it, though the fields stay public and writable afterwards.
 */
using System;

namespace QualaLin.NonVisual.Support
{
	public class TaskRegistrationInfo
	{
		internal TaskRegistrationInfo
		(
			string aFullyQualifiedClassName,
			string aAssemblyPartialFileName,
			string aTargetMachine,
			Guid aGuid,
			bool aIsSchedulable,
			bool aIsSynchronizable
		)
		{
			AssemblyPartialFileName = aAssemblyPartialFileName;
			FullyQualifiedClassName = aFullyQualifiedClassName;
			TargetMachine = aTargetMachine;
			Guid = aGuid;
			IsSchedulable = aIsSchedulable;
			IsSynchronizable = aIsSynchronizable;
		}

		public string AssemblyPartialFileName;
		public string FullyQualifiedClassName;
		public string TargetMachine;
		public Guid Guid;
		public bool IsSchedulable;
		public bool IsSynchronizable;
	}
}
