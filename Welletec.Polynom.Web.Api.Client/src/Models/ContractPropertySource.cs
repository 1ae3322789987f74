/*
 * Concept property source model: adds an absolute code, the linked property source, default unit
 * and value, property type and measure entity to ContractPropertySourceBase.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Источник свойства понятия
/// </summary>
public class ContractPropertySource : ContractPropertySourceBase, IContractPropertySource
{
    /// <summary>
    /// Starts as an empty string, not null.
    /// </summary>
    public string AbsoluteCode { get; set; } = string.Empty;
    public IPropertySource? PropertySource { get; set; }
    public IMeasureUnit? DefaultMeasureUnit { get; set; }
    public IPropertyValue? DefaultPropertyValue { get; set; }
    public PropertyType Type { get; set; }
    public IIdentifiableObject? MeasureEntity { get; set; }
}
