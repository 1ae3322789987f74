using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.EventLog;
using Welletec.Polynom.Web.Api.Data.Models.EventLog;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.EventLog
{
    /// <summary>
    /// Maps any API object that appears in an event record.
    /// </summary>
    public static class LoggedObjectMapper
    {
        public static void Map(this ILoggedObject dest, IApiObject? source)
        {
            if (source is null)
                return;

            dest.Map((IIdentifiableObject)source);
            HaveIconMapper.Map(dest, source);
            // Runs after the icon mapping so that an icon code of 0 is replaced by a fixed
            // fallback code and the object always has an icon.
            if (dest.IconCode == 0)
            {
                dest.IconCode = 57986;
            }
            dest.Map((IHaveWriteAccess)source);
            // The name is copied only when the object supports one, so unnamed objects keep the
            // default.
            if (source is IAbleToHaveName name)
            {
                dest.Map(name);
            }
        }

        /// <summary>
        /// Never returns null; a null source yields an empty LoggedObject, with no fallback icon
        /// because mapping is skipped.
        /// </summary>
        public static ILoggedObject? ToLoggedObject(this IApiObject? source)
        {
            var dest = new LoggedObject();
            dest.Map(source);
            return dest;
        }
    }
}
