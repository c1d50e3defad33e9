using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace QualaLin.NonVisual.Support
{
	public class BinarySerializer
	{
		///<summary>Serializes a object.
		///</summary>
		///<param name="aObject">The graph to serialize.
		///</param>
		///<returns>A byte array containing the serialized object graph.
		///</returns>
		public static byte[] Serialize(object aObject)
		{
			// The stream is never exposed, so the returned array is the only copy of the
			// serialized graph.
			MemoryStream lStreamOut = new MemoryStream();

			IFormatter lBinaryFormatter = new BinaryFormatter();
			lBinaryFormatter.Serialize(lStreamOut, aObject);

			byte[] lSerializedObject = new byte[lStreamOut.Length];

			// Serializing leaves the position at the end, so rewind before copying. Otherwise Read
			// returns no bytes and the array stays zero-filled.
			lStreamOut.Seek(0, SeekOrigin.Begin);
			int lBytesCount = lStreamOut.Read(lSerializedObject, 0, lSerializedObject.Length);

			return lSerializedObject;
		}

		///<summary>Deserializes an array bytes to an object graph.
		///</summary>
		///<param name="aSerializedObject">An array of serialized bytes.
		///</param>
		///<returns>A object graph containing the unserialized objects.
		///</returns>
		///<exception cref="System.Runtime.Serialization.SerializationException">When an error occurs during deserialization, or when stream is not application domain boundary is corrupt or incomplete.
		///</exception>
		public static object Deserialize(byte[] aSerializedObject)
		{
			// A null array yields null rather than an exception, so callers must allow for a null
			// graph.
			if (aSerializedObject != null)
			{
				MemoryStream lStreamIn = new MemoryStream(aSerializedObject);

				IFormatter lBinaryFormatter = new BinaryFormatter();
				// Every type named in the stream is resolved through this binder.
				lBinaryFormatter.Binder = new DeserializationTypeConverter();
				return lBinaryFormatter.Deserialize(lStreamIn);
			}
			else return null;
		}
	}
}
