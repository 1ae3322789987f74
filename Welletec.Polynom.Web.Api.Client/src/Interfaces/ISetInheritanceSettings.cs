using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Данные об аргументах метода, устанавливающего признак "наследования" настроек дочерних объектов.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SetInheritanceSettings))]
public interface ISetInheritanceSettings
{
    /// <summary>
    /// Признак наследования настроек - установлен - true; не установлен - false.
    /// </summary>
    bool Inherit { get; set; }

    /// <summary>
    /// Объект, отражающий структуру таблицы настроек, которые нужно сохранить.
    /// </summary>
    IIdentifiableObject StructureItem { get; set; }
}
