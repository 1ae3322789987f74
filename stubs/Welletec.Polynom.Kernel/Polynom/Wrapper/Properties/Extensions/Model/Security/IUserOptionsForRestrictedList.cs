// Stand-in for the catalogue engine: IUserOptionsForRestrictedList, the user options for restricted list contract of the property model (Security). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Security
{
    public interface IUserOptionsForRestrictedList
    {
    }
}
