using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Значение бинарного свойства.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IBinaryPropertyValue : IRawPropertyValue, IPropertyValue, IApiObject, IApiEntity, ISubscriptionMember, IPublisher, IIdentificable,
        IPropertyValueData, IEquatable<IPropertyValueData>, IComparable<IPropertyValueData>, IComparable, Welletec.Polynom.Common.Values.IAbstractValue, IEquatable<IPropertyValue>,
        IRawPropertyValueData, IDisposable, IBinaryPropertyValueData
    {
        /// <summary>
        /// Обертка над объектом-приложением.
        /// </summary>
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BinaryProperties.IBinaryPropertyValue WrapperBinaryPropertyValue { get; }
    }
}
