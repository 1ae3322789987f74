/*
 * Extends the uid lookup request with a StorageName string. JSON writes
 * GetByUidMeasureEntityRequest by its own shape and writes other implementations as this
 * interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetByUidMeasureEntityRequest))]
public interface IGetByUidMeasureEntityRequest: IGetByUidRequest
{
    string StorageName { get; set; }
}
