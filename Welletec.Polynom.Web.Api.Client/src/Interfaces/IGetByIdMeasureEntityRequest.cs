/*
 * Extends the by-id lookup request with a StorageName string. JSON writes
 * GetByIdMeasureEntityRequest by its own shape and writes other implementations as this interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetByIdMeasureEntityRequest))]
public interface IGetByIdMeasureEntityRequest: IGetByIdRequest
{
    string StorageName { get; set; }
}
