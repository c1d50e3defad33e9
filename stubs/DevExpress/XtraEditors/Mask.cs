// Stand-in for the DevExpress WinForms suite (DevExpress.XtraEditors.Mask), written from the project's callers.
using System;
using System.Globalization;

namespace DevExpress.XtraEditors.Mask
{
	/// <summary>Kind of input mask.</summary>
	public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }

	/// <summary>How a mask completes typed input.</summary>
	public enum AutoCompleteType { Default, None, Strong, Optimistic }

	/// <summary>Input mask of an editor: a .NET format ("N00", "c", "t", "Y", "M/d/yyyy h:mm tt").</summary>
	public class MaskProperties
	{
		internal event EventHandler Changed;
		private string _editMask = string.Empty;
		private bool _useMaskAsDisplayFormat;

		/// <summary>The mask.</summary>
		public string EditMask { get { return _editMask; } set { _editMask = value ?? string.Empty; OnChanged(); } }
		/// <summary>Kind of mask.</summary>
		public MaskType MaskType { get; set; }
		/// <summary>How typed input is completed.</summary>
		public AutoCompleteType AutoComplete { get; set; }
		/// <summary>Whether the value is also shown formatted by the mask.</summary>
		public bool UseMaskAsDisplayFormat { get { return _useMaskAsDisplayFormat; } set { _useMaskAsDisplayFormat = value; OnChanged(); } }

		/// <summary>Formats <paramref name="aValue"/> with the mask.</summary>
		internal string Format(object aValue)
		{
			IFormattable formattable = aValue as IFormattable;
			return formattable == null ? Convert.ToString(aValue) : formattable.ToString(_editMask, CultureInfo.CurrentCulture);
		}

		/// <summary>The mask as a custom date/time pattern (standard format letters expanded).</summary>
		internal string DateTimePattern
		{
			get
			{
				DateTimeFormatInfo info = DateTimeFormatInfo.CurrentInfo;
				switch (_editMask)
				{
					case "": return null;
					case "d": return info.ShortDatePattern;
					case "D": return info.LongDatePattern;
					case "t": return info.ShortTimePattern;
					case "T": return info.LongTimePattern;
					case "g": return info.ShortDatePattern + " " + info.ShortTimePattern;
					case "G": return info.ShortDatePattern + " " + info.LongTimePattern;
					case "f": return info.LongDatePattern + " " + info.ShortTimePattern;
					case "F": return info.FullDateTimePattern;
					case "y": case "Y": return info.YearMonthPattern;
					case "m": case "M": return info.MonthDayPattern;
					default: return _editMask;
				}
			}
		}

		private void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }
	}
}
