using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Терминал определения условия сравнения
/// </summary>
public class ComparingConditionDefinitionEnd : IdentifiableObject, IComparingConditionDefinitionEnd
{
    /// <summary>
    /// Определение условия сравнения
    /// </summary>
    public IIdentifiableObject? ComparingConditionDefinition { get; set; }

    /// <summary>
    /// Определение терминала определения связи, с помощью которого задается правило получения множества свойств
    /// </summary>
    public IIdentifiableObject? LinkDefinitionEnd { get; set; }

    /// <summary>
    /// Описание квалификаторов свойств, с помощью которого задается способ получения множества свойств(с указанием рекурсии при необходимости).
    /// При отсутствии квалификаторов свойств определение определяет только один объект.
    /// </summary>
    public List<ISearchPropertyQualifier> PropertyQualifiers { get; set; } = new();

    /// <summary>
    /// Признак права доступа к объекту
    /// </summary>
    [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
    public bool WriteAccess { get; set; }
}
