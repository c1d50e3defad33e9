using System;
using System.Reflection;

namespace QualaLin.NonVisual.Support
{
	///<summary>This class provides methods that help utilize attributes.</summary>
	public class AttributeSupport
	{
		private AttributeSupport(){}

		///<summary>Returns an attribute associated to an enumeration value.
		///</summary>
		///<param name="aEnum">The enumeration value with which the attribute is associated.
		///</param>
		///<param name="aAttributeType">The attribute Type to find.
		///</param>
		///<returns>The attribute instance.
		///</returns>
		public static Attribute GetAttributeFromEnumValue(Enum aEnum, Type aAttributeType)
		{
			FieldInfo lFieldInfo = aEnum.GetType().GetField(aEnum.ToString());  
			if (lFieldInfo == null) return null;
			Attribute[] lAttributes = (Attribute[])lFieldInfo.GetCustomAttributes(aAttributeType, false);
 
			if (lAttributes.Length > 1) throw new ApplicationException(String.Format("{0} attributes were returned, but 1 was expected.  Check attribute definition or use.", lAttributes.Length));

			return (lAttributes.Length == 1)? lAttributes[0]: null;
		}

		///<summary>Returns the single attribute of the specified type from aType.
		///</summary>
		///<param name="aType">The type on which the attributes are defined.
		///</param>
		///<param name="aAttributeType">The attribute Type to find.
		///</param>
		///<returns>The attribute instance.
		///</returns>
		public static Attribute GetAttributeFromType(Type aType, Type aAttributeType)
		{
			Attribute[] lAttributes = (Attribute[])aType.GetCustomAttributes(aAttributeType, false);
 
			if (lAttributes.Length > 1) throw new ApplicationException(String.Format("{0} attributes were returned, but 1 was expected.  Check attribute definition or use.", lAttributes.Length));

			return (lAttributes.Length == 1)? lAttributes[0]: null;
		}

		///<summary>Returns all attributes of the specified type from aType.
		///</summary>
		///<param name="aType">The type on which the attributes are defined.
		///</param>
		///<param name="aAttributeType">The attribute Type to find.
		///</param>
		///<returns>The attribute instances.
		///</returns>
		public static Attribute[] GetAttributesFromType(Type aType, Type aAttributeType)
		{
			return (Attribute[])aType.GetCustomAttributes(aAttributeType, false);
		}
	}
}
