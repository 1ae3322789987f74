// Stand-in for the catalogue engine: the maker of the model objects over stored objects. Not the real engine.
using Welletec.Polynom.Engine.Core.Interfaces;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model;

public interface IModelObjectsFactory
{
    /// <summary> The model object over <paramref name="data"/>. </summary>
    IModelObject Create(ICoreObject data);
}
