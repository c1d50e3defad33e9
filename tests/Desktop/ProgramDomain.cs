using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using QualaLin.NonVisual.Support;

namespace QualaLin.Tests.Desktop
{
	/// <summary>
	/// The application domain a test class runs the program's parts in, configured by its own .config file as the
	/// program's App.config configures the program, on copies of the shipped databases in Data\<c>aName</c>; the
	/// other tests' AppController (InitializeForTest) stays as it is.
	/// </summary>
	public abstract class ProgramDomain<TProgram> : IDisposable where TProgram : MarshalByRefObject
	{
		private readonly AppDomain _domain;

		/// <summary>Makes the database copies and the domain, and creates <typeparamref name="TProgram"/> in it.</summary>
		protected ProgramDomain(string aName, string aConfigurationFileName)
		{
			string folder = Path.GetDirectoryName(typeof(TProgram).Assembly.Location);
			DataFolder = Path.Combine(folder, "Data", aName);
			if (Directory.Exists(DataFolder))
				Directory.Delete(DataFolder, true);
			Directory.CreateDirectory(DataFolder);
			foreach (string file in Directory.GetFiles(Path.Combine(folder, "Data", "Original"), "*.sdf"))
				File.Copy(file, Path.Combine(DataFolder, Path.GetFileName(file)));
			AppDomainSetup setup = new AppDomainSetup { ApplicationBase = folder, ConfigurationFile = Path.Combine(folder, aConfigurationFileName) };
			_domain = AppDomain.CreateDomain(aName, null, setup);
			Program = (TProgram)_domain.CreateInstanceAndUnwrap(typeof(TProgram).Assembly.FullName, typeof(TProgram).FullName);
		}

		/// <summary>The folder of the database copies.</summary>
		public string DataFolder { get; private set; }

		/// <summary>The program's part, in its domain.</summary>
		public TProgram Program { get; private set; }

		/// <summary>Closes the program's part (where it can be closed) and unloads the domain.</summary>
		public void Dispose()
		{
			IDisposable program = Program as IDisposable;
			if (program != null)
				program.Dispose();
			AppDomain.Unload(_domain);
		}
	}

	/// <summary>Message box of a program's domain: keeps each message and answers Yes.</summary>
	public class AnsweringMessageBox : MessageBoxBase
	{
		public static readonly List<string> Messages = new List<string>();

		public AnsweringMessageBox() { }

		public AnsweringMessageBox(ISynchronizeInvoke aSynchronizationControl) { }

		public override QualaLinDialogResult Show(string aMessageText, string aMessageCaption, QualaLinMessageBoxButtons aMessageBoxButtons, QualaLinMessageBoxIcon aMessageBoxIcon, QualaLinMessageBoxDefaultButton aMessageBoxDefaultButton)
		{
			Messages.Add(aMessageText);
			return QualaLinDialogResult.Yes;
		}
	}
}
