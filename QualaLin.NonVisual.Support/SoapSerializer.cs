/*
 * Turns an object into SOAP XML text and back, using UTF-8 in both directions so the string from
 * Serialize can be passed straight to Deserialize.
 */
using System.Runtime.Serialization.Formatters.Soap;

namespace QualaLin.NonVisual.Support
{
	public class SoapSerializer
	{
		public static string Serialize(object aObject)
		{
			System.IO.MemoryStream vMemoryStream = new System.IO.MemoryStream();
			SoapFormatter vSoapFormatter = new SoapFormatter();
			vSoapFormatter.Serialize(vMemoryStream, aObject);
			byte[] vStreamBuffer = new byte[vMemoryStream.Length];
			// The formatter leaves the stream position at the end, so it is rewound before the
			// bytes are copied out.
			vMemoryStream.Position = 0;
			vMemoryStream.Read(vStreamBuffer, 0, vStreamBuffer.Length);

			string vSerializedObject = System.Text.Encoding.UTF8.GetString(vStreamBuffer);
			return vSerializedObject;
		}

		public static object Deserialize(string aSerializedObject)
		{
			// Null or empty input returns null without touching the formatter.
			if (aSerializedObject != null && aSerializedObject != string.Empty)
			{
				System.IO.MemoryStream vMemoryStream = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(aSerializedObject));
				SoapFormatter vSoapFormatter = new SoapFormatter();
				// Type resolution during reading goes through DeserializationTypeConverter.
				vSoapFormatter.Binder = new DeserializationTypeConverter();
				return vSoapFormatter.Deserialize(vMemoryStream);
			}
			return null;
		} // Deserialize
	} // SoapSerializer
}
