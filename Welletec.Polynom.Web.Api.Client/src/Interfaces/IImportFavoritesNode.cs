using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Загружаемый узел Избранного
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ImportFavoritesNode))]
public interface IImportFavoritesNode : ICanBeSystemObject, IClassificationAccessRight, IHaveAccessRight, IIdentifiableObject, IHaveApplicability, IHaveIcon, IHaveId, INamedObject, IHaveName
{
  /// <summary>
  /// Родительский объект, в который загружается узел.
  /// Если свойство класса не указано, то узел будет загружен в корень Избранного
  /// </summary>
  IIdentifiableObject? Parent { get; set; }
}
