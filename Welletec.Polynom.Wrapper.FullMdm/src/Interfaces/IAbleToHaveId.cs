using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Объект, имеющий настраиваемый идентификатор.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IAbleToHaveId : IApiObject, IApiEntity, ISubscriptionMember, IPublisher, IIdentificable
    {
        /// <summary>
        /// Идентификатор (<c>Id</c>), хранится в виде атрибута объекта с типом <c>Guid</c>.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        Guid Id { get; }
    }
}
