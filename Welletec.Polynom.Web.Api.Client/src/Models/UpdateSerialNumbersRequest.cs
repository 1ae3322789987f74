/*
 * Request model pairing a target reference with a serial numbers object; neither has a default
 * value.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
namespace Welletec.Polynom.Web.Api.Client.Models;
public class UpdateSerialNumbersRequest : IUpdateSerialNumbersRequest
{
    public IIdentifiableObject Identifier { get; set; }
    public ISerialNumbers SerialNumbers { get; set; }
}
