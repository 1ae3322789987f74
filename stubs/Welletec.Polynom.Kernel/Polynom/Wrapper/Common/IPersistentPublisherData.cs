// Stand-in for the catalogue engine: the stored part of a publisher that keeps what it published. Not the real engine.
using Welletec.Polynom.Engine.Core.Interfaces;

namespace Welletec.Polynom.Wrapper.Common;

public interface IPersistentPublisherData : ICoreObject
{
}
