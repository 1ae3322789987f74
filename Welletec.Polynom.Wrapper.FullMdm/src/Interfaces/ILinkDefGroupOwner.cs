using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces;

/// <summary>Интерфейс контейнера групп определения связей.</summary>
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
public interface ILinkDefGroupOwner : IBaseGroupOwner
{
    #region Свойства

    /// <summary>Группы определения связей.</summary>
    IModelCollection<ILinkDefGroup> LinkDefGroups { get; }

    /// <summary>
    /// Обертка позднего связывания.
    /// </summary>
    Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkDefGroupOwner WrapperLinkDefGroupOwner { get; }

    #endregion
    
}
