using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces;

/// <summary>
/// Интерфейс для области связи.
/// </summary>
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
public interface ILinkScope : IPropertyOwnerScope
{
    #region Свойства
    
    /// <summary>
    /// Концы определения связи.
    /// </summary>
    IModelCollection<ILinkDefinitionEnd> LinkDefinitionEnds { get; }
    
    /// <summary>
    /// Обертка позднего связывания.
    /// </summary>
    Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.ILinkScope WrapperLinkScope { get; }

    #endregion
}
