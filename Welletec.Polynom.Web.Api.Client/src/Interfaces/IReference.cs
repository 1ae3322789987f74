using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Справочник.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(Reference))]
public interface IReference : IStructureItem, IClassifiableObject
{
    /// <summary>
    /// Текущий пользователь является администратором или есть смысл им стать.
    /// </summary>
    bool CurrentUserIsAdmin { get; set; }

    /// <summary>
    /// В отношении справочника осуществляется управляемое накопление документов
    /// </summary>
    IDocumentCatalog DocumentCatalog { get; set; }

    /// <summary>
    /// В отношении справочника осуществляется управляемое накопление точек зрения.
    /// </summary>
    IViewpointCatalog ViewpointCatalog { get; set; }
}
