/*
 * Loads icons embedded as manifest resources in the assembly that defines a given type, optionally
 * choosing an image of a requested size.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace QualaLin.NonVisual.Support
{
	public class ResourceAssistant
	{
		private ResourceAssistant()
		{
		}

		/// <summary>
		/// aIconName must be the full manifest resource name. If no resource matches,
		/// GetManifestResourceStream returns null and the Icon constructor fails.
		/// </summary>
		public static Icon GetIcon(System.Type aAssemblyType, string aIconName)
		{
			using(Stream iconStream = Assembly.GetAssembly(aAssemblyType).GetManifestResourceStream(aIconName))
			{
				return new Icon(iconStream);
			}
		}

		public static Icon GetIcon(System.Type aAssemblyType, string aIconName, Size aIconSize)
		{
			Icon icon = GetIcon(aAssemblyType, aIconName);
			return new Icon(icon, aIconSize);
		}
	}
}
