// Stand-in for the catalogue engine: IRestrictedListGroupPropertyOwnerItem, the restricted list group property owner item contract of the property model (RestrictedLists). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.RestrictedLists
{
    public interface IRestrictedListGroupPropertyOwnerItem : IModelObject
    {
        bool Value { get; set; }

        IGroupPropertyOwner GroupPropertyOwner { get; }

        IRestrictedList RestrictedList { get; }

    }
}
