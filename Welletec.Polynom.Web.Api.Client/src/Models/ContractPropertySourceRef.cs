/*
 * Extends the base property source settings with references to the linked property source, default
 * unit, default value, owner contract and appointed formula. Each reference is nullable and stays
 * null until set.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Источник свойства понятия в контейнере свойств
/// </summary>
public class ContractPropertySourceRef : ContractPropertySourceBase, IContractPropertySourceRef
{
    public IPropertySourceRef? PropertySource { get; set; }
    public IMeasureUnit? DefaultMeasureUnit { get; set; }
    public IIdentifiableObject? DefaultPropertyValue { get; set; }
    public INamedObject? OwnerContract { get; set; }
    public INamedObject? AppointedFormula { get; set; }
}
