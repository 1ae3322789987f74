using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Условие поиска.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SearchCondition))]
public interface ISearchCondition : ICondition, IPropertyOwnerScope
{
    /// <summary>
    /// Имя концепта - подразумевается любое имя концепта - заполняется, если выбрано одноименное свойство для концепта.
    /// </summary>
    string? ConceptName { get; set; }

    /// <summary>
    /// Метаданные определения - заполняются в зависимости от типа выбранного свойства.
    /// </summary>
    IPropertyDefinitionMetadata? DefinitionMetaData { get; set; }

    /// <summary>
    /// Флаг присвоенного концепции свойства - подразумевается значение присвоенного свойству концепта свойства один или в составе роллапа .
    /// </summary>
    bool IsConceptedProperty { get; set; }

    /// <summary>
    /// Определение свойства - заполняется для всех типов свойств.
    /// </summary>
    IPropertyDefinitionWithItems? PropertyDefinition { get; set; }

    /// <summary>
    /// Имя свойства.
    /// </summary>
    string? PropertyName { get; set; }

    /// <summary>
    /// Объект, к которому условие применимо; для концепта в роллапе - тип определения свойства.
    /// </summary>
    IIdentifiableObject? SearchConditionTargetQualifier { get; set; }
}
