using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Значение логического свойства.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IBooleanPropertyValue : IPropertyValue, IApiObject, IApiEntity, ISubscriptionMember, IPublisher, IIdentificable,
        IPropertyValueData, IEquatable<IPropertyValueData>, IComparable<IPropertyValueData>, IComparable, Welletec.Polynom.Common.Values.IAbstractValue, IEquatable<IPropertyValue>,
        IBooleanPropertyValueData
    {
        /// <summary>
        /// Обертка над объектом-приложением.
        /// </summary>
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BooleanProperties.IBooleanPropertyValue WrapperBooleanPropertyValue { get; }
    }

    /// <summary>
    /// Данные значения логического типа.
    /// </summary>
    public interface IBooleanPropertyValueData : IPropertyValueData, IEquatable<IPropertyValueData>, IComparable<IPropertyValueData>, IComparable, Welletec.Polynom.Common.Values.IAbstractValue
    {
        /// <summary>
        /// Логическое значение
        /// </summary>
        bool Value { get; }
    }
}
