using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Основное свойство таблицы фабрики элементов
/// </summary>
public class CoreProperty : NamedObject, ICoreProperty
{
    public string AbsoluteCode { get; set; } = string.Empty;
}
