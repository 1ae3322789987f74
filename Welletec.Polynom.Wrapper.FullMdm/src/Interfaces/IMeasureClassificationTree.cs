using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model.MeasureTreeView;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces;

/// <summary>
/// Интерфейс дерева классификации измерений.
/// </summary>
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
public interface IMeasureClassificationTree : ITree
{
    #region Свойства

    /// <summary>
    /// WrapperMeasureClassificationTree.
    /// </summary>
    MeasureClassificationTree WrapperMeasureClassificationTree { get; }

    #endregion
}
