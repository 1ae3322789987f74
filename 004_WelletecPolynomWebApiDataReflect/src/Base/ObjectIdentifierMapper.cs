using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

/// <summary>
/// Turns catalogue identifiers into web identifiers.
/// </summary>
public static class ObjectIdentifierMapper
{
    public static ObjectIdentifier ToObjectIdentifier(this ApiObjectIdentifier source)
    {
        // Type comes before id in this call.
        return ObjectIdentifier.Create(source.ObjectType, source.ObjectId);
    }
}
