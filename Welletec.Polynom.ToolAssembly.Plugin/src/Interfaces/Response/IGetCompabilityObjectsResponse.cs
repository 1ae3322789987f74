using System.Collections.Generic;

namespace Welletec.Polynom.ToolAssembly.Interfaces.Response;

/// <summary>
/// Представляет ответ на запрос получения объектов под заданные значения свойств.
/// </summary>
public interface IGetCompabilityObjectsResponse
{
    /// <summary>
    /// Найденные сборки инструментов.
    /// </summary>
    List<IToolAssembly> Items { get; set; }
}
