namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Base class for application data with overridable display values.
	/// </summary>
	public class ApplicationDataBase
	{
		/// <summary>
		/// The Tag setter discards the value, so a derived class must override both accessors to
		/// store one.
		/// </summary>
		public virtual string Caption {get {return string.Empty;}}
		public virtual string Hint {get {return string.Empty;}}
		public virtual object Tag {get {return null;} set{}}
		public virtual string UserFirstName {get {return string.Empty;}}
	}
}
