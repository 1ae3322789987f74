/*
 * Identifier request extended with a single optic value object that holds the visual parameters.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

public class OpticPropertyValueRequest : IdentifierRequest, IOpticPropertyValueRequest
{
    /// <summary>
    /// Визуальные параметры
    /// </summary>
    public IOpticValue Value { get; set; }
}
