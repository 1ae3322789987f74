/*
 * Pairs a file's name with its temporary file name; both are non-nullable strings, and the type
 * has no base interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(TicketFileNameInfo))]
public interface ITicketFileNameInfo
{
    string FileName { get; set; }
    string TemporaryFileName { get; set; }
}
