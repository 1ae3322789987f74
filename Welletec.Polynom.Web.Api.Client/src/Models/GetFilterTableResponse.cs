/*
 * Property owner container that also carries the element factory filter tables, in a list that
 * starts empty.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IGetFilterTableResponse" />
public class GetFilterTableResponse : PropertyOwnerContainer, IGetFilterTableResponse
{
    public List<IElementFactoryFilterTable> Tables { get; set; } = new();
}
