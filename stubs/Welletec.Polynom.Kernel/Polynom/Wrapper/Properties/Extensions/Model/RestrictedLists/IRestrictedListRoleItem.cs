// Stand-in for the catalogue engine: IRestrictedListRoleItem, the restricted list role item contract of the property model (RestrictedLists). Not the real engine.
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.RestrictedLists
{
    public interface IRestrictedListRoleItem : IIdentificable, IPublisher, Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelObject
    {
        bool Value { get; set; }

        Welletec.Polynom.Wrapper.Security.Extensions.Model.IRole Role { get; }

        IRestrictedList RestrictedList { get; }

    }
}
