// Stand-in for the DevExpress WinForms suite (DevExpress.Utils value formatting), written from the project's callers.
using System;
using System.Globalization;

namespace DevExpress.Utils
{
	/// <summary>Kind of value a <see cref="FormatInfo"/> formats.</summary>
	public enum FormatType { None, Numeric, DateTime, Custom }

	/// <summary>A format string and the kind of value it applies to.</summary>
	public class FormatInfo
	{
		/// <summary>The format: either a .NET format string ("#,#.##", "d") or a composite one ("{0:d}").</summary>
		public string FormatString { get; set; } = string.Empty;

		/// <summary>The kind of value the format applies to; None shows values as they are.</summary>
		public FormatType FormatType { get; set; }

		/// <summary>Copies the format from <paramref name="aSource"/>.</summary>
		public void Assign(FormatInfo aSource)
		{
			FormatString = aSource.FormatString;
			FormatType = aSource.FormatType;
		}

		/// <summary>Formats <paramref name="aValue"/>.</summary>
		internal string Format(object aValue)
		{
			if (aValue == null || aValue is DBNull) return string.Empty;
			if (FormatType == FormatType.None || string.IsNullOrEmpty(FormatString)) return Convert.ToString(aValue, CultureInfo.CurrentCulture);
			if (FormatString.Contains("{0")) return string.Format(CultureInfo.CurrentCulture, FormatString, aValue);
			IFormattable formattable = aValue as IFormattable;
			return formattable != null ? formattable.ToString(FormatString, CultureInfo.CurrentCulture) : aValue.ToString();
		}

		/// <summary>The format as a .NET format string for a cell style ("{0:d}" gives "d").</summary>
		internal string CellFormat
		{
			get
			{
				if (FormatType == FormatType.None || string.IsNullOrEmpty(FormatString)) return string.Empty;
				string format = FormatString;
				if (format.StartsWith("{0:") && format.EndsWith("}")) format = format.Substring(3, format.Length - 4);
				return format.Contains("{") ? string.Empty : format;
			}
		}
	}

	/// <summary>Which parts of a layout are saved and restored.</summary>
	public class OptionsLayoutBase
	{
		/// <summary>Options that save and restore the whole layout.</summary>
		public static OptionsLayoutBase FullLayout { get { return new OptionsLayoutBase(); } }
	}
}
