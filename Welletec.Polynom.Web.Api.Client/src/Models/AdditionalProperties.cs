/*
 * Named entry pairing a Name, empty by default, with an identifiable Value that starts null.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IAdditionalProperties" />
public class AdditionalProperties : IAdditionalProperties
{
    public string Name { get; set; } = string.Empty;
    public IIdentifiableObject Value { get; set; }
}
