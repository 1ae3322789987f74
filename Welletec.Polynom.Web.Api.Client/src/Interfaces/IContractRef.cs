/*
 * Describes a concept in a property container. It has a list of its property sources, a
 * CanUnassign flag, a nullable super concept and an OwnPropertyValues flag, on top of the
 * IContractBase members.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Понятие в контейнере свойств
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ContractRef))]
public interface IContractRef : IContractBase
{
    List<IContractPropertySourceRef> Properties { get; set; }
    bool CanUnassign { get; set; }
    INamedObject? SuperConcept { get; set; }
    bool OwnPropertyValues { get; set; }
}
