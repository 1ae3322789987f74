// Stand-in for the catalogue engine: IRestrictedListUserOptions, the restricted list user options contract of the property model (Security). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Security
{
    public interface IRestrictedListUserOptions
    {
    }
}
