using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Значение визуального параметра вариативного solid-объекта
/// </summary>
public class OpticPropertyValue : PropertyValue, IOpticPropertyValue
{
    /// <summary>
    /// Значение
    /// </summary>
    public IOpticValue Value { get; set; }
}
