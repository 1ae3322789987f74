using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces;

/// <summary>
/// Интерфейс Элемента Мультиатрибутивного Справочника.
/// </summary>
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
public interface IMultiCatalogedItem : ILinkable, IAbleToBeFavorite, IAbleToBeRecent, IPropertyOwner
{
    #region Свойства

    /// <summary>
    /// Владелец-группа.
    /// </summary>
    [MetaMemberType(MemberTypes.Role)]
    IGroupPropertyOwner GroupPropertyOwner { get; }

    /// <summary>
    /// Группа.
    /// </summary>
    [MetaMemberType(MemberTypes.Role)]
    IMultiGroup MultiGroup { get; }
    
    /// <summary>
    /// Обертка позднего связывания.
    /// </summary>
    Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.IMultiCatalogedItem WrapperMultiCatalogedItem { get; }

    #endregion
}
