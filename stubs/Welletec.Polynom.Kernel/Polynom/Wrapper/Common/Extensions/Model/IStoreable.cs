// Stand-in for the catalogue engine: a model object over a stored object, with how it is stored. Not the real engine.
using Welletec.Polynom.Engine.Core.Entity;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model;

public interface IStoreable
{
    CoreObjectStorageType StorageType { get; }

    /// <summary> Whether the current user may change the object. </summary>
    bool WriteAccess { get; }
}
