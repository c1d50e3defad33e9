/*
 * Holds one named query parameter as four plain strings (name, value, data type and mode) on a
 * designer Component. Constructors and setters store what they get with no validation or
 * conversion, so any field not passed stays null.
 */
namespace QualaLin.Visual.Controls
{
	/// <summary>
	/// Hidden from the toolbox and design surface, so instances are created in code; a property
	/// grid selects ParameterName first.
	/// </summary>
	[System.ComponentModel.DesignTimeVisible(false)]
	[System.ComponentModel.ToolboxItem(false)]
	[System.ComponentModel.DefaultProperty("ParameterName")]
	public class LayoutQueryParameter : System.ComponentModel.Component
	{
		#region Private Members

		private string _parameterName;
		private string _parameterValue;
		private string _dataType;
		private string _parameterMode;

		#endregion // Private Members

		#region Constructors

		public LayoutQueryParameter()
		{
		}

		public LayoutQueryParameter(string aParameterName)
		{
			_parameterName = aParameterName;
		}
		
		/// <summary>
		/// Leaves the value null, which matches the DefaultValue(null) declared on ParameterValue.
		/// </summary>
		public LayoutQueryParameter(string aParameterName, string aDataType, string aParameterMode)
		{
			_parameterName = aParameterName;
			_dataType = aDataType;
			_parameterMode = aParameterMode;
		}

		public LayoutQueryParameter(string aParameterName, string  aDataType, string aParameterMode, string aParameterValue)
		{
			_parameterName = aParameterName;
			_dataType = aDataType;
			_parameterMode = aParameterMode;
			_parameterValue = aParameterValue;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// No DefaultValue is declared here, so a designer treats any name, even null, as set.
		/// </summary>
		[System.ComponentModel.Category("QualaLin")]
		[System.ComponentModel.Description("Parameter Name. Stored procedure example: @SessionID")]
		public string ParameterName
		{
			get
			{
				return _parameterName;
			}
			set
			{
				_parameterName = value;
			}
		}

		[System.ComponentModel.Category("QualaLin")]
		[System.ComponentModel.Description("Parameter value.")]
		[System.ComponentModel.DefaultValue(null)]
		public string ParameterValue
		{
			get
			{
				return _parameterValue;
			}
			set
			{
				_parameterValue = value;
			}
		}
		
		/// <summary>
		/// Browsable(false) keeps this out of the property grid, so it can be set only from code or
		/// a constructor.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Category("QualaLin")]
		[System.ComponentModel.Description("Data type.")]
		[System.ComponentModel.DefaultValue(null)]
		public string DataType
		{
			get
			{
				return _dataType;
			}
			set
			{
				_dataType = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Category("QualaLin")]
		[System.ComponentModel.Description("Parameter Mode.")]
		[System.ComponentModel.DefaultValue(null)]
		public string ParameterMode
		{
			get
			{
				return _parameterMode;
			}
			set
			{
				_parameterMode = value;
			}
		}

		#endregion
	} // LayoutQueryParameter

} // QualaLin.Visual.Controls
