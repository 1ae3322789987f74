// Stand-in for the catalogue engine: IRestrictedListRoleItem, the restricted list role item contract of the property model (RestrictedLists). Not the real engine.
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.RestrictedLists
{
    public interface IRestrictedListRoleItem : IIdentificable, IPublisher, IModelObject
    {
        bool Value { get; set; }

        IRole Role { get; }

        IRestrictedList RestrictedList { get; }

    }
}
