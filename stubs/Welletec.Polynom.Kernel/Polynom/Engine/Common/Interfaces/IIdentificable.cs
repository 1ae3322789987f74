// Stand-in for the catalogue engine: something identified by a short type id. Not the real engine.
namespace Welletec.Polynom.Engine.Common.Interfaces;

public interface IIdentificable
{
    short TypeId { get; }
}
