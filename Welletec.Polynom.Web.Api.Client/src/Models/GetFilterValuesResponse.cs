/*
 * Property owner container that also returns an element factory; ElementFactory stays null until
 * set.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IGetFilterValuesResponse" />
public class GetFilterValuesResponse : PropertyOwnerContainer, IGetFilterValuesResponse
{
    public IElementFactory ElementFactory { get; set; }
}
