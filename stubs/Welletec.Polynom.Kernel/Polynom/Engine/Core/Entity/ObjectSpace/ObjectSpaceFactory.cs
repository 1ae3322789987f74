// Stand-in for the catalogue engine: opens the session of a storage. Not the real engine.
using Welletec.Polynom.Common.Extensions;
using Welletec.Polynom.Engine.Orm.Interfaces;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Engine.Core.Entity.ObjectSpace
{
    public static class ObjectSpaceFactory
    {
        /// <summary>
        /// Opens a session of the storage the driver names.
        /// </summary>
        public static IObjectSpace Create(IDriver driver, ISessionInfo sessionInfo, IRunTimeModelManager modelManager,
            IObjectIdGenerator objectIdGenerator, bool isFinal)
        {
            return new InMemoryObjectSpace(driver, sessionInfo, modelManager, objectIdGenerator);
        }
    }
}
