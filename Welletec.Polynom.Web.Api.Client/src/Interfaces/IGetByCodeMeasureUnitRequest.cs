/*
 * Extends the code lookup request with a StorageName string. JSON writes
 * GetByCodeMeasureUnitRequest by its own shape and writes other implementations as this interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetByCodeMeasureUnitRequest))]
public interface IGetByCodeMeasureUnitRequest : IGetByCodeRequest
{
    string StorageName { get; set; }
}
