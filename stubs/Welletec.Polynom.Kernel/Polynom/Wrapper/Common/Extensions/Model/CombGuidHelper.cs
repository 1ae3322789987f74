// Stand-in for the catalogue engine: makes new ids that sort by the time they were made. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model;

public static class CombGuidHelper
{
    /// <summary> A new id; ids made later sort after ids made earlier. </summary>
    public static Guid NewGuid()
    {
        return Guid.CreateVersion7();
    }
}
