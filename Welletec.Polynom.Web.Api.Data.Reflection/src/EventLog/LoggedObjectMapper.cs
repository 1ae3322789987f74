/*
 * Builds the client ILoggedObject that event records point to from any wrapper IApiObject. It
 * copies identity, icon and write access, and also the name when the object can have one.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.EventLog
{
    public static class LoggedObjectMapper
    {
        public static void Map(this ILoggedObject dest, IApiObject? source)
        {
            if (source is null)
                return;

            IdentifiableObjectMapper.Map(dest, source);
            HaveIconMapper.Map(dest, source);
            // This runs after HaveIconMapper, so only a missing icon (code 0) is replaced with a
            // fixed default code. An icon already set by the source is kept.
            if (dest.IconCode == 0)
            {
                dest.IconCode = 57986;
            }
            HaveWriteAccessMapper.Map(dest, source);
            if (source is IAbleToHaveName name)
            {
                HaveNameMapper.Map(dest, name);
            }
        }

        public static ILoggedObject? ToLoggedObject(this IApiObject? source)
        {
            var dest = new LoggedObject();
            dest.Map(source);
            return dest;
        }
    }
}
