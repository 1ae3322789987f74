// Stand-in for the catalogue engine: options of a lookup by location. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider
{
    [Flags]
    public enum LocateWrapperOptions
    {
        None = 0,
        NoException = 1,
        BaseObject = 2,
        NoCheckCompLib = 4,
        AsGroup = 8,
        ReturnOwner = 16
    }
}
