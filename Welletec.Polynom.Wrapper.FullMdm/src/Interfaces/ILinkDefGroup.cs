using System;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces;

/// <summary>
/// Интерфейс для группы определений связей.
/// </summary>
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
public interface ILinkDefGroup : IBaseGroup, ILinkDefGroupOwner
{
    #region Свойства

    /// <summary>
    /// Родительская группа.
    /// </summary>
    [MetaMemberType(MemberTypes.Role)]
    ILinkDefGroup ParentGroup { get; }

    /// <summary>
    /// Определения связей.
    /// </summary>
    IModelCollection<ILinkDefinition> LinkDefinitions { get; }

    /// <summary>
    /// Обертка позднего связывания.
    /// </summary>
    Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkDefGroup WrapperLinkDefGroup { get; }

    #endregion

    #region Методы

    /// <summary>
    /// Создать группу определений связей.
    /// </summary>
    /// <param name="name">Имя.</param>
    /// <param name="id">Идентификатор.</param>
    /// <param name="storageType">Тип хранения.</param>
    /// <returns>Созданная группа определений связей.</returns>
    ILinkDefGroup CreateLinkDefGroup(
        string name,
        Guid? id = null,
        ObjectStorageType storageType = ObjectStorageType.Persistent);
    
    /// <summary>
    /// Создать определение связи.
    /// </summary>
    /// <param name="sourceName">Имя источника.</param>
    /// <param name="destinationName">Имя назначения.</param>
    /// <param name="sourceMultiplicity">Множественность источника.</param>
    /// <param name="destinationMultiplicity">Множественность назначения.</param>
    /// <param name="id">Идентификатор.</param>
    /// <param name="storageType">Тип хранения.</param>
    /// <param name="sourceEndId">Идентификатор конца определения источника.</param>
    /// <param name="destinationEndId">Идентификатор конца определения назначения.</param>
    ILinkDefinition CreateLinkDefinition(
        string sourceName,
        string destinationName,
        LinkEndMultiplicity? sourceMultiplicity = null,
        LinkEndMultiplicity? destinationMultiplicity = null,
        Guid? id = null,
        ObjectStorageType storageType = ObjectStorageType.Persistent,
        Guid? sourceEndId = null,
        Guid? destinationEndId = null);

    /// <summary>
    /// Переместить группу определений связей в группу определений связей <paramref name="destinationGroupOwner"/>.
    /// </summary>
    /// <param name="destinationGroupOwner">Контейнер группы определений связей назначения</param>
    [MetaOperationOptions(OperationOptions.Unsafe)]
    void MoveTo(ILinkDefGroupOwner destinationGroupOwner);
    
    /// <summary>
    /// Узнать, может ли группа определений связей быть перемещена в группу определений связей <paramref name="destinationGroupOwner"/>.
    /// </summary>
    /// <param name="destinationGroupOwner">Контейнер группы определений связей назначения</param>
    /// <returns>Да, если группа определений связей может быть перемещена в группу определений связей <paramref name="destinationGroupOwner"/>, иначе нет.</returns>
    bool CanMoveTo(ILinkDefGroupOwner destinationGroupOwner);
    
    #endregion
}
