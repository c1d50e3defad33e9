// Stand-in for the DevExpress WinForms suite (DevExpress.XtraExport and DevExpress.XtraGrid.Export), written from the project's callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraExport
{
	/// <summary>Writes exported rows to a file of one format.</summary>
	public abstract class ExportProvider : IDisposable
	{
		/// <summary>Creates the provider for <paramref name="aFileName"/>.</summary>
		protected ExportProvider(string aFileName) { FileName = aFileName; }
		/// <summary>The file written.</summary>
		internal string FileName { get; private set; }
		/// <summary>Writes the rows.</summary>
		internal abstract void Write(string[] aHeaders, List<string[]> aRows);
		/// <summary>Nothing is held open between writes.</summary>
		public void Dispose() { }
	}

	/// <summary>Exports to an Excel worksheet.</summary>
	public class ExportXlsProvider : ExportProvider
	{
		/// <summary>Creates the provider.</summary>
		public ExportXlsProvider(string aFileName) : base(aFileName) { }
		internal override void Write(string[] aHeaders, List<string[]> aRows) { TableFile.WriteXls(FileName, aHeaders, aRows); }
	}

	/// <summary>Exports to an HTML table.</summary>
	public class ExportHtmlProvider : ExportProvider
	{
		/// <summary>Creates the provider.</summary>
		public ExportHtmlProvider(string aFileName) : base(aFileName) { }
		internal override void Write(string[] aHeaders, List<string[]> aRows) { TableFile.WriteHtml(FileName, aHeaders, aRows); }
	}

	/// <summary>Exports to XML, an element per row and per field.</summary>
	public class ExportXmlProvider : ExportProvider
	{
		/// <summary>Creates the provider.</summary>
		public ExportXmlProvider(string aFileName) : base(aFileName) { }
		internal override void Write(string[] aHeaders, List<string[]> aRows) { TableFile.WriteXml(FileName, aHeaders, aRows); }
	}

	/// <summary>Writes a table of texts as CSV, Excel (BIFF2), text, HTML, XML, RTF or PDF.</summary>
	internal static class TableFile
	{
		private static string Csv(string aText)
		{
			aText = aText ?? string.Empty;
			return aText.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? aText : "\"" + aText.Replace("\"", "\"\"") + "\"";
		}

		internal static void WriteCsv(string aFileName, string[] aHeaders, List<string[]> aRows)
		{
			using (StreamWriter writer = new StreamWriter(aFileName, false, Encoding.UTF8))
			{
				writer.WriteLine(string.Join(",", Array.ConvertAll(aHeaders, Csv)));
				foreach (string[] row in aRows) writer.WriteLine(string.Join(",", Array.ConvertAll(row, Csv)));
			}
		}

		/// <summary>
		/// Writes an Excel 2.1 worksheet (BIFF2, the .xls format that is a plain stream of records): the headers and
		/// rows as cells, a number as a NUMBER record, any other text as a LABEL of up to 255 Latin-1 characters.
		/// </summary>
		internal static void WriteXls(string aFileName, string[] aHeaders, List<string[]> aRows)
		{
			List<string[]> lines = new List<string[]> { aHeaders };
			lines.AddRange(aRows);
			using (BinaryWriter writer = new BinaryWriter(File.Create(aFileName)))
			{
				XlsRecord(writer, 0x0009, BitConverter.GetBytes((ushort)2), BitConverter.GetBytes((ushort)0x0010));
				XlsRecord(writer, 0x0000, BitConverter.GetBytes((ushort)0), BitConverter.GetBytes((ushort)lines.Count), BitConverter.GetBytes((ushort)0), BitConverter.GetBytes((ushort)aHeaders.Length));
				for (int row = 0; row < lines.Count; row++)
					for (int column = 0; column < lines[row].Length; column++)
					{
						string text = lines[row][column] ?? string.Empty;
						double number;
						byte[] cell = { (byte)row, (byte)(row >> 8), (byte)column, (byte)(column >> 8), 0, 0, 0 };
						if (row > 0 && double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out number))
							XlsRecord(writer, 0x0003, cell, BitConverter.GetBytes(number));
						else if (text.Length > 0)
						{
							byte[] chars = Encoding.GetEncoding("iso-8859-1").GetBytes(text.Length > 255 ? text.Substring(0, 255) : text);
							XlsRecord(writer, 0x0004, cell, new[] { (byte)chars.Length }, chars);
						}
					}
				XlsRecord(writer, 0x000A);
			}
		}

		private static void XlsRecord(BinaryWriter aWriter, int aId, params byte[][] aParts)
		{
			aWriter.Write((ushort)aId);
			aWriter.Write((ushort)aParts.Sum(aPart => aPart.Length));
			foreach (byte[] part in aParts) aWriter.Write(part);
		}

		internal static void WriteText(string aFileName, string[] aHeaders, List<string[]> aRows)
		{
			using (StreamWriter writer = new StreamWriter(aFileName, false, Encoding.UTF8))
			{
				writer.WriteLine(string.Join("\t", aHeaders));
				foreach (string[] row in aRows) writer.WriteLine(string.Join("\t", row));
			}
		}

		internal static void WriteHtml(string aFileName, string[] aHeaders, List<string[]> aRows)
		{
			StringBuilder html = new StringBuilder("<html><head><meta charset=\"utf-8\"></head><body><table border=\"1\" cellspacing=\"0\">\r\n<tr>");
			foreach (string header in aHeaders) html.Append("<th>").Append(WebUtility.HtmlEncode(header)).Append("</th>");
			html.Append("</tr>\r\n");
			foreach (string[] row in aRows)
			{
				html.Append("<tr>");
				foreach (string cell in row) html.Append("<td>").Append(WebUtility.HtmlEncode(cell)).Append("</td>");
				html.Append("</tr>\r\n");
			}
			File.WriteAllText(aFileName, html.Append("</table></body></html>\r\n").ToString(), Encoding.UTF8);
		}

		internal static void WriteXml(string aFileName, string[] aHeaders, List<string[]> aRows)
		{
			using (XmlWriter writer = XmlWriter.Create(aFileName, new XmlWriterSettings { Indent = true }))
			{
				writer.WriteStartElement("Rows");
				foreach (string[] row in aRows)
				{
					writer.WriteStartElement("Row");
					for (int i = 0; i < row.Length && i < aHeaders.Length; i++)
					{
						writer.WriteStartElement("Field");
						writer.WriteAttributeString("Name", aHeaders[i]);
						writer.WriteString(row[i] ?? string.Empty);
						writer.WriteEndElement();
					}
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
		}

		private static string Rtf(string aText)
		{
			StringBuilder rtf = new StringBuilder();
			foreach (char c in aText ?? string.Empty)
			{
				if (c == '\\' || c == '{' || c == '}') rtf.Append('\\').Append(c);
				else if (c > 127) rtf.Append("\\u").Append((int)c).Append('?');
				else if (c == '\n') rtf.Append("\\line ");
				else if (c != '\r') rtf.Append(c);
			}
			return rtf.ToString();
		}

		internal static void WriteRtf(string aFileName, string[] aHeaders, List<string[]> aRows)
		{
			StringBuilder rtf = new StringBuilder("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0 Tahoma;}}\\fs16\r\n");
			List<string[]> lines = new List<string[]> { aHeaders };
			lines.AddRange(aRows);
			foreach (string[] line in lines)
			{
				rtf.Append("\\trowd");
				for (int i = 1; i <= line.Length; i++) rtf.Append("\\cellx").Append(i * 9000 / Math.Max(1, line.Length));
				foreach (string cell in line) rtf.Append("\\intbl ").Append(Rtf(cell)).Append("\\cell ");
				rtf.Append("\\row\r\n");
			}
			File.WriteAllText(aFileName, rtf.Append("}").ToString(), Encoding.ASCII);
		}

		private static string PdfText(string aText)
		{
			StringBuilder text = new StringBuilder();
			foreach (char c in aText ?? string.Empty)
			{
				if (c == '\\' || c == '(' || c == ')') text.Append('\\').Append(c);
				else if (c >= 32 && c < 127) text.Append(c);
				else if (c != '\r' && c != '\n') text.Append('?');
			}
			return text.ToString();
		}

		/// <summary>Writes each page of <paramref name="aDocument"/> as a PDF page of text lines (Helvetica).</summary>
		internal static void WritePdf(string aFileName, Document aDocument)
		{
			List<string> objects = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", null, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>" };
			float width = aDocument.PageSize.Width * 0.72f, height = aDocument.PageSize.Height * 0.72f;
			List<int> pageObjects = new List<int>();
			for (int page = 0; page < aDocument.PageCount; page++)
			{
				List<string> lines = new List<string>(aDocument.AreaTexts(aDocument.HeaderFooter == null ? null : aDocument.HeaderFooter.Header, page)) { string.Empty, string.Join("   ", aDocument.Headers) };
				foreach (string[] row in aDocument.Pages[page]) lines.Add(string.Join("   ", row));
				lines.Add(string.Empty);
				lines.AddRange(aDocument.AreaTexts(aDocument.HeaderFooter == null ? null : aDocument.HeaderFooter.Footer, page));
				StringBuilder content = new StringBuilder("BT /F1 8 Tf 10 TL 36 ").Append((height - 36).ToString(CultureInfo.InvariantCulture)).Append(" Td\n");
				foreach (string line in lines) content.Append('(').Append(PdfText(line.Replace("\r\n", " "))).Append(") '\n");
				content.Append("ET");
				objects.Add("<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream");
				objects.Add(string.Format(CultureInfo.InvariantCulture, "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {0} {1}] /Resources << /Font << /F1 3 0 R >> >> /Contents {2} 0 R >>", width, height, objects.Count));
				pageObjects.Add(objects.Count);
			}
			objects[1] = "<< /Type /Pages /Kids [" + string.Join(" ", pageObjects.ConvertAll(o => o + " 0 R")) + "] /Count " + pageObjects.Count + " >>";
			StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
			List<int> offsets = new List<int>();
			for (int i = 0; i < objects.Count; i++)
			{
				offsets.Add(pdf.Length);
				pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
			}
			int xref = pdf.Length;
			pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
			foreach (int offset in offsets) pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
			pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
			File.WriteAllText(aFileName, pdf.ToString(), Encoding.ASCII);
		}
	}
}

namespace DevExpress.XtraGrid.Export
{
	using DevExpress.XtraExport;

	/// <summary>Exports a view's rows through an export provider.</summary>
	public class BaseExportLink
	{
		private readonly BaseView _view;
		private readonly ExportProvider _provider;

		internal BaseExportLink(BaseView aView, ExportProvider aProvider) { _view = aView; _provider = aProvider; }

		/// <summary>Whether cells are written as shown (else as their values).</summary>
		public bool ExportCellsAsDisplayText { get; set; } = true;

		/// <summary>Writes the rows to the provider's file.</summary>
		public void ExportTo(bool aCreateExportFile)
		{
			string[] headers;
			List<string[]> rows;
			_view.GetTable(out headers, out rows, ExportCellsAsDisplayText);
			// aCreateExportFile is ignored in this stub, which always writes the rows to the
			// provider's file, whereas in DevExpress that argument decides whether the export file
			// is created.
			_provider.Write(headers, rows);
		}
	}
}
