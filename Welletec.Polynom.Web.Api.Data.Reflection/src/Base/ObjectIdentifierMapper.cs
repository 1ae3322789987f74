/*
 * Converts a wrapper object identifier into the API ObjectIdentifier, keeping its id and casting
 * its type onto the API enum.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using ApiObjectIdentifier = Welletec.Polynom.Wrapper.FullMdm.Classes.ApiObjectIdentifier;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

public static class ObjectIdentifierMapper
{
    public static ObjectIdentifier ToObjectIdentifier(this ApiObjectIdentifier source)
    {
        // The type is cast by numeric value, and the object id is passed through unchanged.
        return ObjectIdentifier.Create((IdentifiableObjectType)source.ObjectType, source.ObjectId);
    }
}
