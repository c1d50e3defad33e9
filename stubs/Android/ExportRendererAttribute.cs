// Stands in for Xamarin.Forms.ExportRendererAttribute of the Android platform assembly: names the renderer of an
// element type, for Registrar.RegisterAll to pick up.
using System;

namespace Xamarin.Forms
{
    /// <summary>
    /// Registers a renderer type for an element type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        /// <summary>Names <paramref name="rendererType"/> as the renderer of <paramref name="elementType"/>.</summary>
        public ExportRendererAttribute(Type elementType, Type rendererType) : base(elementType, rendererType)
        {
        }
    }
}
