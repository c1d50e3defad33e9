// Stand-in for the DevExpress WinForms suite (DevExpress.Utils.Design and DevExpress.Utils.Drawing), written from the project's callers.
using System.Windows.Forms.Design;

namespace DevExpress.Utils.Design
{
	/// <summary>Designer of the suite's controls: the plain control designer.</summary>
	public class BaseControlDesigner : ControlDesigner
	{
	}
}

namespace DevExpress.Utils.Drawing
{
	/// <summary>Draws one visual element described by its info arguments.</summary>
	public class ObjectPainter
	{
		/// <summary>Draws the background and text of the element <paramref name="aInfo"/> describes.</summary>
		public virtual void DrawObject(ObjectInfoArgs aInfo)
		{
			if (aInfo == null || aInfo.Graphics == null) return;
			aInfo.Appearance.FillBackground(aInfo.Graphics, aInfo.Bounds, System.Drawing.SystemColors.Control);
			using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(aInfo.Appearance.GetForeColor(System.Drawing.SystemColors.ControlText)))
			using (System.Drawing.StringFormat format = new System.Drawing.StringFormat { LineAlignment = System.Drawing.StringAlignment.Center })
			{
				if (aInfo.Appearance.TextOptions.HAlignment == HorzAlignment.Far) format.Alignment = System.Drawing.StringAlignment.Far;
				else if (aInfo.Appearance.TextOptions.HAlignment == HorzAlignment.Center) format.Alignment = System.Drawing.StringAlignment.Center;
				aInfo.Graphics.DrawString(aInfo.DisplayText ?? string.Empty, aInfo.Appearance.GetFont(System.Windows.Forms.Control.DefaultFont), brush, aInfo.Bounds, format);
			}
		}
	}

	/// <summary>What an <see cref="ObjectPainter"/> draws: where, with which look and text.</summary>
	public class ObjectInfoArgs
	{
		/// <summary>Surface to draw on.</summary>
		internal System.Drawing.Graphics Graphics { get; set; }
		/// <summary>Where to draw.</summary>
		internal System.Drawing.Rectangle Bounds { get; set; }
		/// <summary>Colours and font.</summary>
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		/// <summary>Text to draw.</summary>
		public string DisplayText { get; set; }
	}
}
