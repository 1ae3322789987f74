using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces;

/// <summary>
/// Интерфейс для экземпляра связи.
/// </summary>
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
public interface ILinkInstance : IPropertyOwner, IDeleteableApiObject
{
    #region Свойства

    /// <summary>
    /// Исходная связь.
    /// </summary>
    [MetaMemberType(MemberTypes.Role)]
    ILink SourceLink { get; }

    /// <summary>
    /// Конечная связь.
    /// </summary>
    [MetaMemberType(MemberTypes.Role)]
    ILink DestinationLink { get; }

    /// <summary>
    /// Связываемый элемент (конец определения связи - SourceLink).
    /// </summary>
    [MetaMemberType(MemberTypes.Role)]
    ILinkable SourceLinkableItem { get; }

    /// <summary>
    /// Связываемый с исходной связью элемент (конец определения связи - DestinationLink).
    /// </summary>
    [MetaMemberType(MemberTypes.Role)]
    ILinkable DestinationLinkableItem { get; }
    
    /// <summary>
    /// Обертка позднего связывания.
    /// </summary>
    Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkInstance WrapperLinkInstance { get; }

    #endregion
}
