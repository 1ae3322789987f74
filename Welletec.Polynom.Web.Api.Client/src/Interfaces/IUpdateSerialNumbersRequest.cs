/*
 * Pairs an identity reference with a full ISerialNumbers object; it has no base interface, so
 * unlike most requests here it is not an IWebApiRequest.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(UpdateSerialNumbersRequest))]
public interface IUpdateSerialNumbersRequest
{
    IIdentifiableObject Identifier { get; set; }
    ISerialNumbers SerialNumbers { get; set; }
}
