namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Kind of value a custom field holds; stored as FieldTypeId with the custom field.
	/// </summary>
	public enum FieldTypeEnum
	{
		/// <summary>Any text.</summary>
		FreeText,
		/// <summary>Whole number.</summary>
		Integer,
		/// <summary>Decimal number.</summary>
		Decimal,
		/// <summary>Money amount.</summary>
		Currency,
		/// <summary>Percentage.</summary>
		Percentage,
		/// <summary>Date.</summary>
		Date,
		/// <summary>One value out of a fixed list.</summary>
		FixedSelection
	}
}
