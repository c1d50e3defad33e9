namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Writes the identity values the database generated back into a freshly inserted row.
	/// </summary>
	public delegate void UpdateIdentityFieldsOfInsertedRowDelegate(object aSender, UpdateIdentityFieldsOfInsertedRowDelegateArgs aEventArgs);
}
