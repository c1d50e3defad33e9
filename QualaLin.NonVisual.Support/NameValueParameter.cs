namespace QualaLin.NonVisual.Support
{
	/// <summary>
	///	Serves as a container for name value pair 
	/// </summary>
	public struct NameValueParameter
	{
		/// <summary>
		/// Public mutable fields on a struct: assigning the struct copies both fields.
		/// </summary>
		public string Name;
		public object Value;

		/// <summary>
		/// Constructs a name value pair from the specified name and value
		/// </summary>
		/// <param name="aName"></param>
		/// <param name="aValue"></param>
		public NameValueParameter(string aName, object aValue)
		{
			Name = aName;
			Value = aValue;
		}
	}
}
