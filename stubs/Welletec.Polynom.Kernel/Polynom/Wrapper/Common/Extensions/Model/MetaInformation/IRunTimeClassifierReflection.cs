// Stand-in for the catalogue engine: the reflection of a run-time classifier. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation
{
    public interface IRunTimeClassifierReflection : IModelObject
    {
        IRunTimeClassifier RunTimeClassifier { get; }
    }
}
