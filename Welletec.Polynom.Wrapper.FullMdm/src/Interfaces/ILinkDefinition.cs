using System.Collections.Generic;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces;

/// <summary>
/// Интерфейс для определения связи.
/// </summary>
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
public interface ILinkDefinition : IDeleteableApiObject, IAbsoluteCodeableApiObject, IBaseGroupMember, IConceptAppointer, ICodeableApiObject, IAbleToHaveDescription, IAbleToHaveName, IAbleToHaveId
{
    #region Свойства

    /// <summary>
    /// Источник.
    /// </summary>
    [MetaMemberType(MemberTypes.Role)]
    ILinkDefinitionEnd Source { get; }

    /// <summary>
    /// Приемник.
    /// </summary>
    [MetaMemberType(MemberTypes.Role)]
    ILinkDefinitionEnd Destination { get; }
    
    /// <summary>
    /// Направление определения связи.
    /// </summary>
    [MetaMemberType(MemberTypes.DerivedAttribute)]
    LinkDefinitionDirection Direction { get; set; }

    /// <summary>
    /// Использовать конец определения связи как фильтр для объектов.
    /// </summary>
    /// Например, если говорить про типовой справочник, то определение с концом, использующимся как фильтр, получается из элемента, который является родительским прямо для группы, содержащей в себе элементы.
    [MetaMemberType(MemberTypes.Attribute)]
    bool UseForFiltering { get; set; }

    /// <summary>
    /// Группа определения связи которой принадлежит это определение.
    /// </summary>
    [MetaMemberType(MemberTypes.Role)]
    ILinkDefGroup OwnerGroup { get; set; }

    /// <summary>
    /// Определения условий сравнения.
    /// </summary>
    IModelCollection<IComparingConditionDefinition> ComparingConditionDefinitions { get; }

    /// <summary>
    /// Статистика использования.
    /// </summary>
    IReadOnlyList<IStatisticItem> Statistic { get; }

    /// <summary>
    /// Направление работы совместимости.
    /// </summary>
    [MetaMemberType(MemberTypes.Attribute)]
    CompatibilityDirection CompatibilityDirection { get; set; }
    
    /// <summary>
    /// Обертка позднего связывания.
    /// </summary>
    Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkDefinition WrapperLinkDefinition { get; }

    #endregion

    #region Методы
    
    /// <summary>
    /// Переместить определение связи в группу определения связи <paramref name="destinationLinkDefGroup"/>.
    /// </summary>
    /// <param name="destinationLinkDefGroup">Группа определения связи назначения</param>
    [MetaOperationOptions(OperationOptions.Unsafe)]
    void MoveTo(ILinkDefGroup destinationLinkDefGroup);
    
    /// <summary>
    /// Узнать, может ли определение связи быть перемещенным в группу определения связи <paramref name="destinationLinkDefGroup"/>.
    /// </summary>
    /// <param name="destinationLinkDefGroup">Группа определения связи назначения</param>
    /// <returns>Да, если определение связи может быть перемещено в группу определения связи <paramref name="destinationLinkDefGroup"/>, иначе нет.</returns>
    bool CanMoveTo(ILinkDefGroup destinationLinkDefGroup);

    /// <summary>
    /// Создать определение условий сравнения.
    /// </summary>
    /// <param name="name">Имя.</param>
    /// <param name="code">Код.</param>
    /// <param name="isMandatory">Обязательность.</param>
    /// <returns>Созданное определение условий сравнения.</returns>
    [MetaOperationOptions(OperationOptions.Unsafe)]
    IComparingConditionDefinition CreateComparingConditionDefinition(
        string name,
        string code = null,
        bool isMandatory = true);

    #endregion
}
