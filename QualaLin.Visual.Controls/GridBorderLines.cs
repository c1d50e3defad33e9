/*
 * Turns four side flags into one-pixel padding on the grid, which draws the border lines. Every
 * change pushes the padding to the grid and refreshes it. When BorderType is Default, zero padding
 * is applied in its place.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design;
using DevExpress.XtraGrid;

namespace QualaLin.Visual.Controls
{
	/// <summary>
	/// Summary description for GridBorderLines.
	/// </summary>
	public class GridBorderLines
	{
		private QualaLinGrid _qualaLinGrid;
		private bool _isShowTop;
		private bool _isShowLeft;
		private bool _isShowRight;
		private bool _isShowBottom;
		/// <summary>
		/// Padding is a struct, so setters change this private copy and UpdateGridBorder must
		/// assign it to the grid again for the change to take effect.
		/// </summary>
		private Padding _padding = new Padding(0);
		private QualaLinControlBorderType _borderType = QualaLinControlBorderType.Divider;

		public GridBorderLines(QualaLinGrid aQualaLinGrid)
		{
			_qualaLinGrid = aQualaLinGrid;
		}

		[DefaultValue(false), Description("Draws a border line above the grid menu.")]
		public bool Top
		{
			get { return _isShowTop; }
			set
			{
				_isShowTop = value;
				// Example: Top and Left true with Right and Bottom false gives Padding with Left
				// 1, Top 1, Right 0 and Bottom 0.
				_padding.Top = value ? 1 : 0;
				UpdateGridBorder();
			}
		}
		[DefaultValue(false), Description("Draws a border line on the left side of the grid.")]
		public bool Left
		{
			get { return _isShowLeft; }
			set
			{
				_isShowLeft = value;
				_padding.Left = value ? 1 : 0;
				UpdateGridBorder();
			}
		}
		[DefaultValue(false), Description("Draws a border line on the right side of the grid.")]
		public bool Right
		{
			get { return _isShowRight; }
			set
			{
				_isShowRight = value;
				_padding.Right = value ? 1 : 0;
				UpdateGridBorder();
			}
		}
		[DefaultValue(false), Description("Draws a border line on the bottom of the grid.")]
		public bool Bottom
		{
			get { return _isShowBottom; }
			set
			{
				_isShowBottom = value;
				_padding.Bottom = value ? 1 : 0;
				UpdateGridBorder();
			}
		}
		[DefaultValue(QualaLinControlBorderType.Divider), Category("QualaLin"), Description("Controls the standard types of border colors used within the QualaLin framework. Default refers to the default control color, not the default property.")]
		public QualaLinControlBorderType BorderType
		{
			get { return _borderType; }
			set 
			{
				// Only BorderType skips an unchanged value; the side setters refresh the grid even
				// when the flag is the same.
				if (_borderType != value)
				{
					_borderType = value;
					UpdateGridBorder();
				}
			}
		}
		private void UpdateGridBorder()
		{
			// Default overrides the side flags without clearing _padding, so switching back to
			// another type restores the earlier lines.
			_qualaLinGrid.Padding = (_borderType == QualaLinControlBorderType.Default ? new Padding() : _padding);
			_qualaLinGrid.Refresh();
		}
	}
}
