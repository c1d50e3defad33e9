using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Reads delimited text one record at a time. Fields are separated by Delimiter (a comma by
	/// default); a field in double quotes may hold delimiters, line breaks and doubled quotes.
	/// </summary>
	public abstract class TextParserBase : IDisposable
	{
		#region Fields

		private TextReader _textReader;
		private ParserState _state = ParserState.NotInitialized;
		private List<string> _columnValues = new List<string>();
		private char _delimiter = ',';

		#endregion

		#region Properties

		/// <summary>Progress through the input.</summary>
		public ParserState State
		{
			get { return _state; }
		}

		/// <summary>Character between two fields.</summary>
		public char Delimiter
		{
			get { return _delimiter; }
			set { _delimiter = value; }
		}

		#endregion

		#region Methods

		/// <summary>Starts parsing text from a reader.</summary>
		protected void Initialize(TextReader aTextReader)
		{
			if (aTextReader == null) throw new ArgumentNullException("aTextReader");
			_textReader = aTextReader;
			_state = ParserState.Parsing;
		}

		/// <summary>Starts parsing a file.</summary>
		protected void Initialize(string aFileName)
		{
			Initialize(new StreamReader(aFileName));
		}

		/// <summary>Value of a field of the current record; null for a field the record does not have.</summary>
		protected string GetColumnValue(int aColumnIndex)
		{
			return aColumnIndex >= 0 && aColumnIndex < _columnValues.Count ? _columnValues[aColumnIndex] : null;
		}

		/// <summary>Moves to the next record; returns false, and finishes, when there is none.</summary>
		public virtual bool Read()
		{
			if (_state != ParserState.Parsing) return false;

			string line = _textReader.ReadLine();
			if (line == null)
			{
				CleanUpParser(false);
				return false;
			}

			_columnValues.Clear();
			StringBuilder value = new StringBuilder();
			bool isQuoted = false;
			for (int i = 0; ; i++)
			{
				if (i == line.Length)
				{
					// A quoted field goes on on the next line.
					if (isQuoted && (line = _textReader.ReadLine()) != null)
					{
						value.Append(Environment.NewLine);
						i = -1;
						continue;
					}
					_columnValues.Add(value.ToString());
					return true;
				}

				char c = line[i];
				if (isQuoted)
				{
					if (c != '"') value.Append(c);
					else if (i + 1 < line.Length && line[i + 1] == '"') value.Append(line[++i]);
					else isQuoted = false;
				}
				else if (c == '"' && value.Length == 0)
					isQuoted = true;
				else if (c == _delimiter)
				{
					_columnValues.Add(value.ToString());
					value.Length = 0;
				}
				else
					value.Append(c);
			}
		}

		/// <summary>Closes the input and finishes parsing.</summary>
		/// <param name="aIsDisposing">True when called from Dispose.</param>
		protected void CleanUpParser(bool aIsDisposing)
		{
			if (_textReader != null) _textReader.Dispose();
			_textReader = null;
			_columnValues.Clear();
			_state = ParserState.Finished;
		}

		/// <summary>Closes the input.</summary>
		public void Dispose()
		{
			CleanUpParser(true);
		}

		#endregion
	}
}
