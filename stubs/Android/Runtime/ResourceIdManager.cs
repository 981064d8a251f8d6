// Stands in for Android.Runtime.ResourceIdManager and ResourceDesignerAttribute, which the generated Resource class uses.
using System;

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        /// <summary>
        /// Android rewrites the ids of library resources here; the stand-in has no libraries with
        /// resources, so the ids stay as generated.
        /// </summary>
        public static void UpdateIdValues()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName)
        {
            FullName = fullName;
        }

        public string FullName { get; }

        public bool IsApplication { get; set; }
    }
}
