/*
 * A contract as seen inside a property container: the base contract fields plus its property
 * sources, an optional super concept and two flags.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Понятие в контейнере свойств
/// </summary>
public class ContractRef : ContractBase, IContractRef
{
    /// <summary>
    /// Starts as an empty list, not null, after construction.
    /// </summary>
    public List<IContractPropertySourceRef> Properties { get; set; } = new();
    public bool CanUnassign { get; set; }
    public INamedObject? SuperConcept { get; set; }
    public bool OwnPropertyValues { get; set; }
}
