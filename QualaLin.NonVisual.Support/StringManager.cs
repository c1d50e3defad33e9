/*
 * Loads strings from the "<namespace>.Strings" resource set in the target object's assembly, turns
 * escaped "\n" into real newlines, and reads embedded manifest resources as text.
 */
namespace QualaLin.NonVisual.Support
{
	public class StringManager : System.Resources.ResourceManager 
	{
		private readonly object _targetObject;
		private readonly string _targetNamespace;

		public StringManager(object aObject) : 
			base(aObject.GetType().Namespace + ".Strings", aObject.GetType().Assembly)
		{
			_targetObject = aObject;
			_targetNamespace = _targetObject.GetType().Namespace;
		}

		public new string GetString(string aStringName)
		{
			// Only the two-character sequence backslash-n is replaced, so "a\\nb" in the resource
			// becomes two lines.
			return base.GetString(aStringName).Replace("\\n", "\n");
		}

		public string Format(string aStringName, params object[] aArgs)
		{
			return string.Format(GetString(aStringName), aArgs);
		}

		public string GetManifestResourceString(string aResourceName)
		{
			string resourcePath = _targetNamespace + "." + aResourceName;
			using (System.IO.Stream resourceStream = _targetObject.GetType().Assembly.GetManifestResourceStream(resourcePath))
			{
				// An embedded resource missing under "<namespace>.<name>" gives null rather than
				// an exception.
				if (resourceStream != null)
				using (System.IO.StreamReader streamReader = new System.IO.StreamReader(resourceStream))
				{
					return streamReader.ReadToEnd();
				}
				else
					return null;
			}
		}
	}
}
