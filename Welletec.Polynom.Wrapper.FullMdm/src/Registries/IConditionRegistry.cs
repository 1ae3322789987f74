using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.Registries
{
    /// <summary>
    /// Search-condition factory plus accessors for the operation and option codes of existing
    /// simple conditions. Operation and options are plain integers here, so their meaning lies with
    /// the implementation. Both CreateSimpleCondition overloads default to a transient, id-less
    /// condition with options 0. The Set methods return an int like the Get methods, so callers
    /// should not assume the returned value equals the one passed in.
    /// </summary>
    public interface IConditionRegistry
    {
        /// <summary>
        /// Создает условие с заданными параметрами.
        /// </summary>
        /// <param name="linkDefinitionEnd">Конец связи определения</param>
        /// <param name="storageType">Хранимый класс</param>
        ISimpleCondition CreateSimpleCondition(IContract contract,
            IPropertyDefinition definition,
            int operation,
            IPropertyValueData data,
            ILinkDefinitionEnd linkDefinitionEnd = null,
            int options = 0,
            Guid? id = null,
            ObjectStorageType storageType = ObjectStorageType.Transient);

        /// <summary>
        /// Создает условие с заданными параметрами.
        /// </summary>
        /// <param name="searchConditionTargetQualifier">Квалификатор целевого объекта поискового условия.</param>
        /// <param name="storageType">Хранимый класс</param>
        ISimpleCondition CreateSimpleCondition(
            ISearchConditionTargetQualifier searchConditionTargetQualifier,
            int operation,
            IPropertyValueData data,
            int options = 0,
            Guid? id = null,
            ObjectStorageType storageType = ObjectStorageType.Transient);

        /// <summary>
        /// Возвращает логическую операцию.
        /// </summary>
        int GetOperation(Properties.Extensions.Model.Search.ISimpleCondition wrapperSimpleCondition);

        /// <summary>
        /// Устанавливает логическую операцию.
        /// </summary>
        int SetOperation(Properties.Extensions.Model.Search.ISimpleCondition wrapperSimpleCondition, int value);

        /// <summary>
        /// Возвращает опции условия.
        /// </summary>
        int GetOptions(Properties.Extensions.Model.Search.ISimpleCondition wrapperSimpleCondition);

        /// <summary>
        /// Устанавливает опции условия.
        /// </summary>
        int SetOptions(Properties.Extensions.Model.Search.ISimpleCondition wrapperSimpleCondition, int value);
    }
}
