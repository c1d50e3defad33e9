// Stand-in for the DevExpress WinForms suite (DevExpress.LookAndFeel and DevExpress.Skins), written from the project's callers.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace DevExpress.LookAndFeel
{
	/// <summary>Paint style of a control.</summary>
	public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

	/// <summary>Paint style settings of a control (a plain holder).</summary>
	public class UserLookAndFeel
	{
		private readonly object _owner;

		/// <summary>Creates the settings of <paramref name="aOwner"/> (null for standalone settings).</summary>
		public UserLookAndFeel(object aOwner)
		{
			_owner = aOwner;
			UseDefaultLookAndFeel = true;
		}

		/// <summary>Paint style.</summary>
		public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
		/// <summary>Name of the skin used with the Skin style.</summary>
		public string SkinName { get; set; } = string.Empty;
		/// <summary>Follow the application's default settings instead of these.</summary>
		public bool UseDefaultLookAndFeel { get; set; }
		/// <summary>Use the Windows XP theme.</summary>
		public bool UseWindowsXPTheme { get; set; }

		/// <summary>Copies the settings of <paramref name="aSource"/>.</summary>
		public void Assign(UserLookAndFeel aSource)
		{
			Style = aSource.Style;
			SkinName = aSource.SkinName;
			UseDefaultLookAndFeel = aSource.UseDefaultLookAndFeel;
			UseWindowsXPTheme = aSource.UseWindowsXPTheme;
		}

		/// <summary>Switches to the flat style, not following the defaults.</summary>
		public void SetFlatStyle()
		{
			UseDefaultLookAndFeel = false;
			UseWindowsXPTheme = false;
			Style = LookAndFeelStyle.Flat;
		}
	}
}

namespace DevExpress.Skins
{
	/// <summary>Knows the skins that assemblies bring.</summary>
	public class SkinManager
	{
		private static readonly SkinManager _default = new SkinManager();
		private readonly Dictionary<string, string> _skinResourcePrefixes = new Dictionary<string, string>();

		/// <summary>The application's skin manager.</summary>
		public static SkinManager Default { get { return _default; } }

		/// <summary>
		/// Registers the skins of <paramref name="aAssembly"/>: each public class there with a public "SkinInfo..." property
		/// giving { skin name, resource prefix } names one skin.
		/// </summary>
		public void RegisterAssembly(Assembly aAssembly)
		{
			foreach (Type type in aAssembly.GetExportedTypes())
			{
				if (!type.IsClass || type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null) continue;
				foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
				{
					if (!property.Name.StartsWith("SkinInfo") || property.PropertyType != typeof(string[])) continue;
					string[] skinInfo = (string[])property.GetValue(Activator.CreateInstance(type), null);
					if (skinInfo != null && skinInfo.Length >= 2) _skinResourcePrefixes[skinInfo[0]] = skinInfo[1];
				}
			}
		}
	}
}
