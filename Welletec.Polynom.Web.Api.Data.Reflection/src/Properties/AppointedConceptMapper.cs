/*
 * Copies a concept appointment onto the web model. The concept and its appointer are reduced to
 * named references. Map fills an existing destination after the shared identity and write-access
 * mappers run, and ToAppointedConcept creates a new AppointedConcept and fills it through Map.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;

/// <summary>
/// Maps the appointment of a concept, with the appointer reduced to its identity and name.
/// </summary>
public static class AppointedConceptMapper
{
    public static void Map(this IAppointedConcept dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAppointedConcept? source)
    {
        if (source is null) return;

        IdentifiableObjectMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);
        dest.IsSystemObject = source.IsSystemObject();
        dest.Concept = source.Concept.ToNamedObject();
        // ConceptAppointer is dereferenced directly, so it must be non-null. The cast copies the
        // numeric value of ObjectType, so both enums must share values. An appointer that cannot
        // have a name gets an empty Name.
        dest.ConceptAppointer = new NamedObject
        {
            ObjectId = source.ConceptAppointer.ObjectId,
            TypeId = (IdentifiableObjectType)source.ConceptAppointer.ObjectType,
            Name = source.ConceptAppointer is Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToHaveName apiObj ? apiObj.Name : string.Empty,
        };
    }

    public static IAppointedConcept ToAppointedConcept(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAppointedConcept source)
    {
        IAppointedConcept destination = new AppointedConcept();
        destination.Map(source);
        return destination;
    }
}
