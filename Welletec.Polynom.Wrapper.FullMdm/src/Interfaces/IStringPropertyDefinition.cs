using Welletec.Polynom;
using Welletec.Polynom.Common.Values;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TextBasedProperties;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Определение строкового свойства.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IStringPropertyDefinition : IPropertyDefinition
    {
        /// <summary>
        /// Объект обёртки.
        /// </summary>
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TextBasedProperties.IStringPropertyDefinition WrapperStringPropertyDefinition { get; }

        /// <summary>
        /// Создает объект типа Данные значения свойства типа Строка.
        /// </summary>
        /// <param name="value">Парамерт value.</param>
        /// <returns>Ссылка на IStringPropertyValueData.</returns>
        [GenerationOptions(GenerationOptions.UseServerRealization)]
        IStringPropertyValueData CreateStringPropertyValueData(string value);
        /// <summary>
        /// Присвоить значение свойства типа Строка.
        /// </summary>
        /// <param name="owner">Владелец.</param>
        /// <param name="contract">Контракт.</param>
        /// <param name="value">Значение.</param>
        /// <returns>Объект типа Значение свойства типа строка.</returns>
        IStringPropertyValue AssignStringPropertyValue(IPropertyValueOwner owner, IContract contract, string value);
        /// <summary>
        /// Присвоить значение свойства типа Строка.
        /// </summary>
        /// <param name="wideOperation">Широкая операция.</param>
        /// <param name="owner">Владелец.</param>
        /// <param name="contract">Контракт.</param>
        /// <param name="value">Значение.</param>
        void AssignStringPropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner, IContract contract, string value);
        /// <summary>
        /// Присвоить значение свойства типа Строка.
        /// </summary>
        /// <param name="owner">Владелец.</param>
        /// <param name="contract">Контракт.</param>
        /// <param name="data">Значение.</param>
        /// <returns>Объект типа Значение свойства типа строка.</returns>
        IStringPropertyValue AssignStringPropertyValue(IPropertyValueOwner owner, IContract contract, IStringPropertyValueData data);
    }
}
