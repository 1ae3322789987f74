using System;
using Welletec.Polynom;
using Welletec.Polynom.Common.Values;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Данные значения свойства типа Строка.
    /// </summary>
    public interface IStringPropertyValueData : IPropertyValueData, System.IEquatable<IPropertyValueData>, System.IComparable<IPropertyValueData>, System.IComparable, Welletec.Polynom.Common.Values.IAbstractValue
    {
        /// <summary>
        /// Значение.
        /// </summary>
        string Value { get; }
    }
}
