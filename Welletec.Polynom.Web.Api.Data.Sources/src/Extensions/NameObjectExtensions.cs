/*
 * Reads a display name from any API object. Objects implementing IAbleToHaveName give their Name
 * directly, and others are searched by reflection for a public property called Name. On the
 * reflection path, a missing property or a null value yields an empty string.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using System.Reflection;

namespace Welletec.Polynom.Web.Api.Data.Sources.Extensions
{
    public static class NameObjectExtensions
    {
        static readonly string PropertyName = "Name";

        static string GetNameOverType(this IApiObject apiObj)
        {
            var info = apiObj.GetType().GetProperty(PropertyName);
            if (info == null)
                return string.Empty;

            var name = info.GetValue(apiObj, null);
            return name?.ToString() ?? string.Empty;
        }

        public static string GetName(this IApiObject apiObj)
        {
            if (apiObj is IAbleToHaveName iHasName)
                return iHasName.Name;
            return GetNameOverType(apiObj);
        }
    }
}
