// Stand-in for the DevExpress WinForms suite (DevExpress.Utils tool tips), written from the project's callers.
using System.Collections.Generic;
using System.Text;

namespace DevExpress.Utils
{
	/// <summary>The icon a tool tip shows.</summary>
	public enum ToolTipIconType { None, Application, Asterisk, Error, Exclamation, Hand, Information, Question, Warning, WindLogo }

	/// <summary>A line of a <see cref="SuperToolTip"/>.</summary>
	public class ToolTipItem
	{
		/// <summary>Text of the line.</summary>
		public string Text { get; set; }
		/// <summary>Indent of the line, in pixels.</summary>
		public int LeftIndent { get; set; }
	}

	/// <summary>The title line of a <see cref="SuperToolTip"/>.</summary>
	public class ToolTipTitleItem : ToolTipItem
	{
	}

	/// <summary>The lines of a <see cref="SuperToolTip"/>.</summary>
	public class ToolTipItemCollection : List<ToolTipItem>
	{
	}

	/// <summary>A tool tip made of a title and text lines.</summary>
	public class SuperToolTip
	{
		private readonly ToolTipItemCollection _items = new ToolTipItemCollection();

		/// <summary>Fixed width of the tool tip.</summary>
		public bool FixedTooltipWidth { get; set; }

		/// <summary>The lines.</summary>
		public ToolTipItemCollection Items { get { return _items; } }

		/// <summary>The lines as plain text, one per line.</summary>
		internal string ToText()
		{
			StringBuilder text = new StringBuilder();
			foreach (ToolTipItem item in _items)
			{
				if (text.Length > 0) text.AppendLine();
				text.Append(item.Text);
			}
			return text.ToString();
		}
	}
}
