/*
 * A contract as sent through the web API. It holds the base contract fields and its list of
 * contract property sources.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Contract
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(Contract))]
public interface IContract : IContractBase
{
    List<IContractPropertySource> ContractPropertySources { get; set; }
}
