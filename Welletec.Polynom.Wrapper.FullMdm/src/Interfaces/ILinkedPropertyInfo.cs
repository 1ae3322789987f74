using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces;

/// <summary>
/// Интерфейс информации о свойстве, связанном через связь.
/// </summary>
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
public interface ILinkedPropertyInfo : IApiObject
{
    #region Свойства
    
    /// <summary>
    /// Конец отношения.
    /// </summary>
    [MetaMemberType(MemberTypes.Role)]
    ILinkDefinitionEnd LinkDefinitionEnd { get; }
    
    /// <summary>
    /// Связываемый элемент.
    /// </summary>
    /// Устанавливается для определения, через какой объект осуществить поиск свойства.
    [MetaMemberType(MemberTypes.Role)]
    ILinkable LinkableItem { get; set; }
    
    /// <summary>
    /// Обертка позднего связывания.
    /// </summary>
    Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.ILinkedPropertyInfo WrapperLinkedPropertyInfo { get; }

    #endregion
}
