using System;
using Welletec.Polynom;
using Welletec.Polynom.Common.Values;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TextBasedProperties;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Относимый текстовый атрибут документа.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IStringAttribute : IDeleteableApiObject
    {
        /// <summary>
        /// Значение.
        /// </summary>
        [MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Attribute)]
        string Value { get; }
        /// <summary>
        /// Объект обёртки.
        /// </summary>
        Welletec.Polynom.Wrapper.Common.Extensions.Model.StringAttributes.IStringAttribute WrapperStringAttribute { get; }

    }
}
