/*
 * Extends the identifier request with a StorageName string. JSON writes
 * GetByEntityMeasureUnitRequest by its own shape and writes other implementations as this
 * interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetByEntityMeasureUnitRequest))]
public interface IGetByEntityMeasureUnitRequest: IIdentifierRequest
{
    string StorageName { get; set; }
}
