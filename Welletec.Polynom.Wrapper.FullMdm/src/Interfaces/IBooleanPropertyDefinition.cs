using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Определение свойства логического типа.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IBooleanPropertyDefinition : IPropertyDefinition, IDeleteableApiObject, IApiObject, IApiEntity, ISubscriptionMember, IPublisher, IIdentificable,
        ICodeableApiObject, IAbsoluteCodeableApiObject, IBaseGroupMember, IPropertyQualifier, IAbleToHaveId, IAbleToHaveChangeableName, IAbleToHaveName, IAbleToHaveDescription
    {
        /// <summary>
        /// Обертка над объектом-приложением.
        /// </summary>
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BooleanProperties.IBooleanPropertyDefinition WrapperBooleanPropertyDefinition { get; }

        /// <summary>
        /// Назначает значение логического свойства.
        /// </summary>
        /// <param name="owner">Владелец свойства.</param>
        /// <param name="contract">Контракт.</param>
        /// <param name="value">Логическое значение.</param>
        IBooleanPropertyValue AssignBooleanPropertyValue(IPropertyValueOwner owner, IContract contract,
            bool value);

        /// <summary>
        /// Назначает значение логического свойства.
        /// </summary>
        /// <param name="wideOperation">Операция над моделью.</param>
        /// <param name="owner">Владелец свойства.</param>
        /// <param name="contract">Контракт.</param>
        /// <param name="value">Логическое значение.</param>
        void AssignBooleanPropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner,
            IContract contract,
            bool value);

        /// <summary>
        /// Назначает значение логического свойства.
        /// </summary>
        /// <param name="owner">Владелец свойства.</param>
        /// <param name="contract">Контракт.</param>
        /// <param name="data">Данные значения.</param>
        IBooleanPropertyValue AssignBooleanPropertyValue(IPropertyValueOwner owner, IContract contract,
            IBooleanPropertyValueData data);

        /// <summary>
        /// Создает данные значения логического свойства
        /// </summary>
        /// <param name="value">Значение.</param>
        IBooleanPropertyValueData CreateBooleanPropertyValueData(bool value);
    }
}
