// Stand-in for the catalogue engine: IRestrictedList, the restricted list contract of the property model (RestrictedLists). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.RestrictedLists
{
    public interface IRestrictedList
    {
    }
}
