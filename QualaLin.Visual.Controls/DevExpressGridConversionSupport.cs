/*
 * Turns a DevExpress grid view's layout into UTF-8 XML text and back, using in-memory streams, and
 * can restore a layout onto an advanced banded view while keeping its look. Saving writes the
 * view's layout with either caller-given or default options, rewinds the stream and reads it as
 * text. Loading encodes the text to bytes and hands the rewound stream to the view.
 * RestoreLayoutAndPreserveAppearance first snapshots settings and appearances, then applies the
 * layout, then writes the snapshots back, so those three stages must keep their order.
 */
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using System.IO;
using System.Text;
using DevExpress.XtraGrid.Views.Base;

namespace QualaLin.Visual.Controls
{
	/// <summary>
	/// Holds no state; every member shown is static.
	/// </summary>
	public class DevExpressGridConversionSupport
	{

	// ============================================================================================
	//	Constants
	// ============================================================================================

		public const string CURRENT_LAYOUT_VERSION = "3.2.3.0";

	// ============================================================================================
	//	Properties
	// ============================================================================================

		public static OptionsLayoutBase LayoutSaveOptions
		{
			get
			{
				// A new options object is built on each read, so a caller that changes the
				// returned object does not affect later saves.
				OptionsLayoutGrid toReturn = new OptionsLayoutGrid();
				toReturn.StoreAllOptions = true;
				toReturn.StoreVisualOptions = true;
				toReturn.StoreDataSettings = true;
				toReturn.Columns.StoreAllOptions = true;
				toReturn.Columns.StoreLayout = true;
				toReturn.Columns.StoreAppearance = true;
				return toReturn;
			}
		}

		public static OptionsLayoutBase LayoutRestoreOptions
		{
			get
			{
				// Restoring uses the full layout option set, so every part stored in the XML is
				// applied to the view.
				return OptionsLayoutBase.FullLayout;
			}
		}

		//------------------------------------------------------------------------------------------
		//	Functions exposed to the outside world
		//------------------------------------------------------------------------------------------

			public static string GetLayoutAsXmlString(BaseView aView, OptionsLayoutBase aOptions)
			{
				// Saves with whatever options the caller supplies, for example a narrower set than
				// the default.
				return DoGetLayoutAsXmlString(aView, aOptions);
			}

			public static string GetLayoutAsXmlString(BaseView aView)
			{
				// Uses the default save options, which keep visual, data and column layout and
				// appearance settings.
				return DoGetLayoutAsXmlString(aView, LayoutSaveOptions);
			}

			//--------------------------------------------------------------------------------------
			//	Helpers (private):
			//--------------------------------------------------------------------------------------

				private static string DoGetLayoutAsXmlString(BaseView aView, OptionsLayoutBase aOptions)
				{
					string toReturn;
					using (var writeLayoutStream = new MemoryStream())
					{
						// After the view writes its layout, the stream position sits at the end.
						aView.SaveLayoutToStream(writeLayoutStream, aOptions);
						// The whole saved stream is decoded from the start. A leading byte order
						// mark is recognised and left out of the text.
						writeLayoutStream.Position = 0;
						var reader = new StreamReader(writeLayoutStream, Encoding.UTF8);
						toReturn = reader.ReadToEnd();
					}

					return toReturn;
				}


			public static void LoadLayoutIntoView(string aXmlString, BaseView aView)
			{
				// The byte count can exceed the character count, since a character such as é takes
				// two UTF-8 bytes. The stream's capacity is only a starting size, and the stream
				// grows as bytes are written.
				byte[] encoded = Encoding.UTF8.GetBytes(aXmlString);
				using (var bandedLayoutStream = new MemoryStream(aXmlString.Length))
				{
					bandedLayoutStream.Write(encoded, 0, encoded.Length);

					// Without rewinding, the restore would start reading at the end of the stream
					// and find nothing.
					bandedLayoutStream.Position = 0;
					aView.RestoreLayoutFromStream(bandedLayoutStream, LayoutRestoreOptions); 
				}
			}

			public static void RestoreLayoutAndPreserveAppearance( AdvBandedGridView aView, string aXmlLayoutToRestore )
			{
				#region  Save original setup(s) 
					// These values are captured first because the full-layout restore overwrites
					// them.
					var borderStyle = aView.BorderStyle;
					var paintStyleName = aView.PaintStyleName;
					var fixedLineWidth = aView.FixedLineWidth;
					var rowHeight = aView.RowHeight;
					var rowSeparatorHeight = aView.RowSeparatorHeight;
					var usePrintStyles = aView.OptionsPrint.UsePrintStyles;
					var printVerticalLines = aView.OptionsPrint.PrintVertLines;
					var printHorizontalLines = aView.OptionsPrint.PrintHorzLines;
					var printAppearaneEvenRow = aView.OptionsPrint.EnableAppearanceEvenRow;
				#endregion

				#region  Preserve appearance(s) 
					using (var bandedLayoutStream = new MemoryStream(aXmlLayoutToRestore.Length))
					using (var preserveAppearanceStream = new MemoryStream())
					using (var preservePrintAppearanceStream = new MemoryStream())
					{
						// Both appearance sets are saved to their own streams before the layout
						// restore replaces them.
						aView.Appearance.SaveLayoutToStream(preserveAppearanceStream);
						aView.AppearancePrint.SaveLayoutToStream(preservePrintAppearanceStream);

						// Restore the layout as requested
						var encoded = Encoding.UTF8.GetBytes(aXmlLayoutToRestore);
						bandedLayoutStream.Write(encoded, 0, encoded.Length);

						bandedLayoutStream.Position = 0;
						aView.RestoreLayoutFromStream(bandedLayoutStream, LayoutRestoreOptions);

						// Restore original appearances
						preserveAppearanceStream.Seek(0, SeekOrigin.Begin);
						// Each saved appearance stream is rewound before it is read back, for the
						// same reason as the layout stream.
						aView.Appearance.RestoreLayoutFromStream(preserveAppearanceStream);

						preservePrintAppearanceStream.Seek(0, SeekOrigin.Begin);
						aView.AppearancePrint.RestoreLayoutFromStream( preservePrintAppearanceStream );
					}
				#endregion

				#region  Restore original setup(s) 
					// These are applied last, so they override both the restored XML and the
					// re-applied appearances.
					aView.RowSeparatorHeight = rowSeparatorHeight;
					aView.RowHeight = rowHeight;
					aView.FixedLineWidth = fixedLineWidth;
					aView.BorderStyle = borderStyle;
					aView.PaintStyleName = paintStyleName;
					aView.OptionsPrint.UsePrintStyles = usePrintStyles;
					aView.OptionsPrint.PrintVertLines = printVerticalLines;
					aView.OptionsPrint.PrintHorzLines = printHorizontalLines;
					aView.OptionsPrint.EnableAppearanceEvenRow = printAppearaneEvenRow;
				#endregion
			}
	}
}
