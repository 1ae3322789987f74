/*
 * Pairs a target reference with extra location strings. Unlike the other list fields here, this
 * list has no initializer and starts null.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
namespace Welletec.Polynom.Web.Api.Client.Models;
public class UpdateExtraLocationsRequest : IUpdateExtraLocationsRequest
{
    public List<string> ExtraLocations { get; set; }
    public IIdentifiableObject Identifier { get; set; }
}
