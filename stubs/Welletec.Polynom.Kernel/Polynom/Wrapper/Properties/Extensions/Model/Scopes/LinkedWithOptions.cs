// Stand-in for the catalogue engine: LinkedWithOptions, the linked with options values of the property model (Scopes). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes
{
    public enum LinkedWithOptions
    {
        Any = 0,
        All = 1,
    }
}
