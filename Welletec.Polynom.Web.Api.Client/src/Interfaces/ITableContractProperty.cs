using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;
/// <summary>
/// Свойство.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(TableContractProperty))]
public interface ITableContractProperty : IAccessControlObject, INamedObject
{
    /// <summary>
    /// Признак того, является ли данное свойство ссылкой на выбранный объект
    /// </summary>
    bool IsSelected { get; set; }
}
