namespace Welletec.Polynom.Web.Api.Client.Enums;

/// <summary>
/// Тип отображения дерева разреза классификации понятия.
/// </summary>
[Flags]
public enum ConceptClassificationTreeOptions
{
    /// <summary>
    /// Нет отображения.
    /// </summary>
    None = 0,

    /// <summary>
    /// Наименование с признаком установки флага "Контроль свойств понятия".
    /// </summary>
    ShowNameAndDescription = 0b_1,

    InheritedMandatory = 0b_10,

    /// <summary>
    /// Конфигурация дерева по умолчанию.
    /// </summary>
    Default = ShowNameAndDescription,
}
