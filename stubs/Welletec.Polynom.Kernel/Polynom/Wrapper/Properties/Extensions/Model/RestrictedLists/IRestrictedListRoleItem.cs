// Stand-in for the catalogue engine: IRestrictedListRoleItem, the restricted list role item contract of the property model (RestrictedLists). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.RestrictedLists
{
    public interface IRestrictedListRoleItem
    {
        bool Value { get; set; }

        object Role { get; }

        IRestrictedList RestrictedList { get; }
    }
}
