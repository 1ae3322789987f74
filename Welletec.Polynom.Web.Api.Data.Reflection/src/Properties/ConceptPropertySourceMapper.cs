/*
 * Fills a web-API concept property source from a wrapper concept property source. Contract-level
 * fields are copied first through ContractPropertySourceMapper, and then the property type is
 * resolved. When a property owner container is given, the default value, the measure entity and
 * the reference definition are passed to the ref mappers together with that container.
 * ToConceptPropertySource creates a new ConceptPropertySource and runs Map on it; its container
 * defaults to null, which skips every container step.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Measurement;
using PolynomApi = Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;

/// <summary>
/// Маппер для <see cref="IConceptPropertySource"/>.
/// </summary>
public static class ConceptPropertySourceMapper
{
    /// <summary>
    /// Маппинг.
    /// </summary>
    /// <param name="dest">Экземпляр назначения.</param>
    /// <param name="source">Экземпляр источника.</param>
    /// <param name="container">Контейнер владельцев свойств.</param>
    public static void Map(
        this IConceptPropertySource dest,
        PolynomApi.IConceptPropertySource source,
        IPropertyOwnerContainer container)
    {
        if (source == null)
        {
            return;
        }

        // Runs the contract property source mapping first, which also fills PropertySource,
        // DefaultMeasureUnit and DefaultPropertyValue from source.
        ContractPropertySourceMapper.Map(dest, source);

        dest.IsInherited = source.IsInherited;

        // A linked source takes its type and default value from GetPropertyDefinition(); an
        // unlinked one reads the type from PropertySource.Definition and uses its own
        // DefaultPropertyValue.
        if (source.IsLinked)
        {
            // The cast is numeric and has no range check, so a wrapper value with no matching
            // PropertyType member is stored as is.
            dest.Type = (PropertyType)source.GetPropertyDefinition().Type;

            if (container != null && source.GetPropertyDefinition().DefaultPropertyValue != null)
            {
                PropertyValueRefMapper.ToIdentifiableObjectRef(source.GetPropertyDefinition().DefaultPropertyValue, container);
            }
        }
        else
        {
            dest.Type = (PropertyType)source.PropertySource.Definition.Type;

            if (container != null && source.DefaultPropertyValue != null)
            {
                PropertyValueRefMapper.ToIdentifiableObjectRef(source.DefaultPropertyValue, container);
            }
        }

        // MeasureEntity is set only for Number properties that have a default measure unit, and
        // only inside the container check, so with a null container it stays unset even for a
        // number.
        if (container != null &&
            source.DefaultMeasureUnit != null &&
            dest.Type == PropertyType.Number)
        {
            dest.MeasureEntity = source.DefaultMeasureUnit.MeasureEntity.ToIdentifiableObject();
            MeasureEntityRefMapper.ToMeasureEntityRef(source.DefaultMeasureUnit.MeasureEntity, container);
        }

        // For Reference properties the definition of the source's own PropertySource is passed on,
        // in the linked case as well.
        if (container != null && dest.Type == PropertyType.Reference)
        {
            PropertyDefinitionRefMapper.ToPropertyDefinitionRef(source.PropertySource.Definition, container);
        }
    }

    /// <summary>
    /// Приводит экземпляр IConceptPropertySource к ConceptPropertySource.
    /// </summary>
    /// <param name="source">Источник IConceptPropertySource.</param>
    /// <param name="container">Контейнер владельцев свойств.</param>
    /// <returns>ConceptPropertySource.</returns>
    public static IConceptPropertySource ToConceptPropertySource(this PolynomApi.IConceptPropertySource source, IPropertyOwnerContainer container = null)
    {
        var dest = new ConceptPropertySource();
        Map(dest, source, container);
        return dest;
    }
}
