/*
 * Reads an enum value's DisplayAttribute name through reflection, so members can show readable
 * labels.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;

namespace QualaLin
{
    public static class EnumExtensions
    {
        public static string GetDisplayName(this Enum enumValue)
        {
            // A member lacking DisplayAttribute leaves null here, so GetName then throws.
            return enumValue.GetType().GetMember(enumValue.ToString())
                            .First()
                            .GetCustomAttribute<DisplayAttribute>()
                            .GetName();
        }
    }

}
