using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces;

/// <summary>
/// Интерфейс Мультиатрибутивного справочника.
/// </summary>
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
public interface IMultiCatalog : IBaseCatalog, IFormulaAppointer, IReferenceEntry, IAbleToHaveClassId, IConceptAppointer, IStructureItemWithTableSettings
{
    #region Свойства
    
    /// <summary>
    /// Ссылочность.
    /// </summary>
    [MetaMemberType(MemberTypes.Role)]
    IReference Reference { get; }

    /// <summary>
    /// Обертка позднего связывания.
    /// </summary>
    Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.IMultiCatalog WrapperMultiCatalog { get; }

    #endregion
}
