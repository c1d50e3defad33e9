/*
 * Serialization binder that lets data serialized under two older assembly identities deserialize
 * into types of the current assembly. For either of those assembly names it substitutes the
 * current assembly name and rewrites the old namespace prefix in the type name, then resolves the
 * type with Type.GetType. Any other assembly name passes through unchanged.
 */
using System;
using System.Runtime.Serialization;

namespace QualaLin.NonVisual.Support
{
    internal sealed class DeserializationTypeConverter : SerializationBinder
    {
        #region Event Handlers

        public override Type BindToType(string assemblyName, string typeName)
        {
            // Map types serialized under an older assembly name or namespace to the current assembly.

            if (assemblyName == "ZenreVio.Components.NonVisual.Support, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=null" 
                || assemblyName == "QualaLin.NonVisual.Support, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=null")
            {
                assemblyName = "QualaLin.NonVisual.Support, Version=2.0.0.0, Culture=neutral, PublicKeyToken=null";
                typeName = typeName.Replace("ZenreVio.Components.NonVisual.Support", "QualaLin.NonVisual.Support");
            }

            // Type.GetType without throwOnError returns null when the combined name cannot be
            // resolved.
            return Type.GetType(string.Format("{0}, {1}", typeName, assemblyName));
        }

        #endregion

    }
}
