using System;
using System.Linq;
using System.Reflection;

namespace pelledor.mobile.Enums
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The attribute of type T on the enum member, or null when the member has none.
        /// </summary>
        public static T GetAttribute<T>(this Enum value) where T : Attribute
        {
            return value.GetType()
                .GetMember(value.ToString())
                .First()
                .GetCustomAttribute<T>();
        }
    }
}
