// Stand-in for the DevExpress WinForms suite (the grid layout store), written from the project's callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace DevExpress.XtraGrid
{
	/// <summary>
	/// Saves a view's layout (options, appearances, bands, columns) as XML and restores it.
	/// </summary>
	internal static class LayoutSerializer
	{
		private static readonly string[] _skipped = { "Visible", "ColVIndex", "FocusedRowHandle", "RowHeight" };

		internal static void SaveObject(Stream aStream, object aObject) { Save(aStream, delegate(XmlWriter aWriter) { WriteObject(aWriter, "Layout", aObject); }); }

		internal static void RestoreObject(Stream aStream, object aObject) { ReadObject(Load(aStream), aObject); }

		/// <summary>
		/// Writes every public settable property of a simple type, and every read-only nested
		/// DevExpress object, of the view, its bands and its columns, without reading the view's
		/// OptionsLayout. DevExpress honours those layout options instead (for example, appearances
		/// are stored only when StoreAppearance is set) and writes its own XtraSerializer XML, so
		/// layouts saved here and layouts saved by DevExpress cannot be exchanged.
		/// </summary>
		internal static void SaveView(Stream aStream, BaseView aView)
		{
			Save(aStream, delegate(XmlWriter aWriter)
			{
				aWriter.WriteStartElement("View");
				WriteProperties(aWriter, aView);
				BandedGridView banded = aView as BandedGridView;
				aWriter.WriteStartElement("Bands");
				if (banded != null) foreach (GridBand band in banded.Bands) WriteObject(aWriter, "Band", band);
				aWriter.WriteEndElement();
				aWriter.WriteStartElement("Columns");
				ColumnView columnView = aView as ColumnView;
				if (columnView != null)
					foreach (GridColumn column in columnView.Columns)
					{
						aWriter.WriteStartElement("Column");
						BandedGridColumn bandedColumn = column as BandedGridColumn;
						if (banded != null && bandedColumn.OwnerBand != null) aWriter.WriteAttributeString("Band", banded.Bands.IndexOf(bandedColumn.OwnerBand).ToString());
						WriteProperties(aWriter, column);
						aWriter.WriteEndElement();
					}
				aWriter.WriteEndElement();
				aWriter.WriteEndElement();
			});
		}

		internal static void RestoreView(Stream aStream, BaseView aView)
		{
			XmlElement root = Load(aStream);
			aView.BeginUpdate();
			try
			{
				ReadObject(root, aView);
				BandedGridView banded = aView as BandedGridView;
				XmlNodeList bands = root.SelectNodes("Bands/Band");
				if (banded != null)
					for (int i = 0; i < bands.Count && i < banded.Bands.Count; i++) ReadObject((XmlElement)bands[i], banded.Bands[i]);
				ColumnView columnView = aView as ColumnView;
				if (columnView == null) return;
				List<GridColumn> restored = new List<GridColumn>();
				foreach (XmlElement element in root.SelectNodes("Columns/Column"))
				{
					GridColumn column = columnView.Columns.ColumnByName(element.GetAttribute("Name"));
					if (column == null || restored.Contains(column)) column = columnView.Columns.Add();
					ReadObject(element, column);
					int band;
					if (banded != null && int.TryParse(element.GetAttribute("Band"), out band) && band < banded.Bands.Count) ((BandedGridColumn)column).OwnerBand = banded.Bands[band];
					restored.Add(column);
				}
				for (int i = columnView.Columns.Count - 1; i >= 0; i--)
					if (!restored.Contains(columnView.Columns[i])) columnView.Columns.RemoveAt(i);
			}
			finally
			{
				aView.EndUpdate();
			}
			if (aView is ColumnView) ((ColumnView)aView).ApplySort();
		}

		private static void Save(Stream aStream, Action<XmlWriter> aWrite)
		{
			using (XmlWriter writer = XmlWriter.Create(aStream, new XmlWriterSettings { Encoding = new UTF8Encoding(false), OmitXmlDeclaration = true, CloseOutput = false }))
				aWrite(writer);
		}

		private static XmlElement Load(Stream aStream)
		{
			string text = new StreamReader(aStream, Encoding.UTF8).ReadToEnd().Trim(' ', '\r', '\n', '\t', '\uFEFF');
			XmlDocument document = new XmlDocument();
			document.LoadXml(text);
			return document.DocumentElement;
		}

		private static bool IsSimple(Type aType)
		{
			return aType.IsPrimitive || aType.IsEnum || aType == typeof(string) || aType == typeof(decimal) || aType == typeof(DateTime) || aType == typeof(Color) || aType == typeof(Font) || aType == typeof(Guid);
		}

		private static bool IsNested(Type aType)
		{
			return aType.IsClass && aType.Namespace != null && aType.Namespace.StartsWith("DevExpress.") && !typeof(Component).IsAssignableFrom(aType) && !typeof(System.Collections.IEnumerable).IsAssignableFrom(aType);
		}

		private static IEnumerable<PropertyInfo> Properties(object aObject)
		{
			return aObject.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0 && !_skipped.Contains(p.Name));
		}

		private static void WriteObject(XmlWriter aWriter, string aName, object aObject)
		{
			aWriter.WriteStartElement(aName);
			WriteProperties(aWriter, aObject);
			aWriter.WriteEndElement();
		}

		private static void WriteProperties(XmlWriter aWriter, object aObject)
		{
			List<PropertyInfo> nested = new List<PropertyInfo>();
			foreach (PropertyInfo property in Properties(aObject))
			{
				if (IsSimple(property.PropertyType) && property.GetSetMethod() != null)
				{
					object value = property.GetValue(aObject, null);
					if (value != null) aWriter.WriteAttributeString(property.Name, TypeDescriptor.GetConverter(property.PropertyType).ConvertToInvariantString(value));
				}
				else if (property.GetSetMethod() == null && IsNested(property.PropertyType)) nested.Add(property);
			}
			foreach (PropertyInfo property in nested)
			{
				object value = property.GetValue(aObject, null);
				if (value != null) WriteObject(aWriter, property.Name, value);
			}
		}

		private static void ReadObject(XmlElement aElement, object aObject)
		{
			foreach (PropertyInfo property in Properties(aObject))
			{
				if (IsSimple(property.PropertyType) && property.GetSetMethod() != null && aElement.HasAttribute(property.Name))
					property.SetValue(aObject, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(aElement.GetAttribute(property.Name)), null);
				else if (property.GetSetMethod() == null && IsNested(property.PropertyType))
				{
					XmlElement child = aElement[property.Name];
					object value = property.GetValue(aObject, null);
					if (child != null && value != null) ReadObject(child, value);
				}
			}
		}
	}
}
