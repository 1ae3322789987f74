using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Определение свойства бинарного типа.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IBinaryPropertyDefinition : IPropertyDefinition, IDeleteableApiObject, IApiObject, IApiEntity, ISubscriptionMember, IPublisher, IIdentificable,
        ICodeableApiObject, IAbsoluteCodeableApiObject, IBaseGroupMember, IPropertyQualifier, IAbleToHaveId, IAbleToHaveChangeableName, IAbleToHaveName, IAbleToHaveDescription
    {
        /// <summary>
        /// Обертка над объектом-приложением.
        /// </summary>
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BinaryProperties.IBinaryPropertyDefinition WrapperBinaryPropertyDefinition { get; }

        /// <summary>
        /// Назначает значение бинарного свойства.
        /// </summary>
        /// <param name="owner">Владелец свойства.</param>
        /// <param name="contract">Контракт.</param>
        /// <param name="value">Бинарные данные.</param>
        IBinaryPropertyValue AssignBinaryPropertyValue(IPropertyValueOwner owner, IContract contract,
            byte[] value);

        /// <summary>
        /// Назначает значение бинарного свойства.
        /// </summary>
        /// <param name="wideOperation">Операция над моделью.</param>
        /// <param name="owner">Владелец свойства.</param>
        /// <param name="contract">Контракт.</param>
        /// <param name="value">Бинарные данные.</param>
        void AssignBinaryPropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner,
            IContract contract,
            byte[] value);

        /// <summary>
        /// Назначает значение бинарного свойства.
        /// </summary>
        /// <param name="owner">Владелец свойства.</param>
        /// <param name="contract">Контракт.</param>
        /// <param name="data">Данные значения.</param>
        IBinaryPropertyValue AssignBinaryPropertyValue(IPropertyValueOwner owner, IContract contract,
            IBinaryPropertyValueData data);

        /// <summary>
        /// Создает данные значения бинарного свойства
        /// </summary>
        /// <param name="value">Значение.</param>
        IBinaryPropertyValueData CreateBinaryPropertyValueData(byte[] value);
    }
}
