using System.Collections.Generic;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.ToolAssembly.Interfaces;

/// <summary>
/// Представляет сборку инструмента: элемент-инструмент и элементы, из которых он состоит.
/// </summary>
public interface IToolAssembly : INamedObject
{
    /// <summary>
    /// Элементы, входящие в сборку.
    /// </summary>
    List<INamedObject> CompositionObjects { get; set; }
}
