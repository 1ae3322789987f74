using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Контракт класса, описывающего обертку для входных параметров метода Вебапи ActionInvoker/deleteClassifiableGroup
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(DeleteConceptRequest))]
public interface IDeleteConceptRequest : IWebApiRequest
{
    IIdentifiableObject Concept { get; set; }
    IIdentifiableObject? LinkInstance { get; set; }
}
