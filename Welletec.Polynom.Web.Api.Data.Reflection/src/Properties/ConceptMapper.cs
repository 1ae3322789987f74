/*
 * Maps a wrapper concept to the client model with its base contract fields, a super-concept
 * reference and its property sources. One PropertyOwnerContainer gathers definitions, values,
 * measure entities and units from every property-source conversion, and Map copies them to dest
 * after the loop.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;

public static class ConceptMapper
{
    public static void Map(this IConcept dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConcept? source)
    {
        if (source is null) return;
        
        ContractBaseMapper.Map(dest, source);
        dest.SuperConcept = source.SuperConcept.ToIdentifiableObject();
        // Created once per call and shared across the loop, so whatever each source adds
        // accumulates in this one container.
        var propertyOwnerContainer = new PropertyOwnerContainer();
        foreach (var conceptPropertySource in source.ConceptPropertySources)
        {
            // Appends to dest's existing collection, which must already exist; calling Map twice
            // on the same dest appends the sources again.
            dest.ConceptPropertySources.Add(conceptPropertySource.ToConceptPropertySource(propertyOwnerContainer));
        }
        dest.Definitions = propertyOwnerContainer.Definitions;
        dest.Values = propertyOwnerContainer.Values;
        dest.MeasureEntities = propertyOwnerContainer.MeasureEntities;
        dest.MeasureUnits = propertyOwnerContainer.MeasureUnits;
    }

    public static IConcept ToConcept(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConcept source)
    {
        IConcept destination = new Concept();
        destination.Map(source);
        return destination;
    }
}
