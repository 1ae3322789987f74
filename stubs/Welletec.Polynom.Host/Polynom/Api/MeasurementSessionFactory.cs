// Stand-in for the catalogue engine: opens the measurement sessions of callers who have not signed in. Not the real engine.
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Api
{
    /// <summary>
    /// Opens measurement-only sessions: nobody signs in, the session reads the storage's measure entities and units.
    /// </summary>
    public static class MeasurementSessionFactory
    {
        /// <summary>
        /// Opens a measurement session on the storage of the definition; refused when the storage is not served.
        /// </summary>
        public static IMeasurementSession Create(SessionDefinition sessionDefinition)
        {
            return new MeasurementSession(SessionFactory.CreateWithoutUser(sessionDefinition));
        }
    }
}
