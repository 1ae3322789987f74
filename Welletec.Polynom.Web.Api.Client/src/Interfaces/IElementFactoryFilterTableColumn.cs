using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Класс представляет объект типа "Колонка таблицы фабрики элементов"
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ElementFactoryFilterTableColumn))]
public interface IElementFactoryFilterTableColumn : IHaveAbsoluteCode, IHaveName
{
    int Index { get; set; }
}
