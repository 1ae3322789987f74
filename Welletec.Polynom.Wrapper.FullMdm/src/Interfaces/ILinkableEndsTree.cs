using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.TreeView;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces;

/// <summary>
/// Дерево концов определения связи.
/// </summary>
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
public interface ILinkableEndsTree : ILinkDefClassificationTree
{
    #region Свойства
    
    /// <summary>
    /// Обертка позднего связывания.
    /// </summary>
    LinkableEndsTree WrapperLinkableEndsTree { get; }

    #endregion
}
