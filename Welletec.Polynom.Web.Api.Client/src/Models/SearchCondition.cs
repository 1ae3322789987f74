using Welletec.Polynom.Web.Api.Client.Interfaces;
using System;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <inheritdoc/>
  [Serializable]
  public class SearchCondition : Condition, ISearchCondition
  {
    /// <inheritdoc/>
    public string ConceptName { get; set; } = string.Empty;

    /// <inheritdoc/>
    public string PropertyName { get; set; } = string.Empty;

    /// <inheritdoc/>
    public IPropertyDefinitionMetadata? DefinitionMetaData { get; set; }

    /// <inheritdoc/>
    public bool IsConceptedProperty { get; set; } = default!;

    /// <inheritdoc/>
    public IPropertyDefinitionWithItems? PropertyDefinition { get; set; }

    /// <inheritdoc/>
    public IIdentifiableObject? SearchConditionTargetQualifier { get; set; }
  }
}
