// Stand-in for the catalogue engine: makes the concurrency manager of a storage. Not the real engine.
using Welletec.Polynom.Engine.Orm.Interfaces;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Engine;

public static class ConcurrencyManagerFactory
{
    public static IConcurrencyManager Create(IDriver driver, IRunTimeModelManager modelManager)
    {
        return new ConcurrencyManager(driver);
    }
}
