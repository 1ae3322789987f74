using System;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// A session that reads only the storage's measurement data (measure entities and their units), for callers who have not signed in.
    /// </summary>
    public interface IMeasurementSession
    {
        /// <summary>
        /// The storage's measure entities.
        /// </summary>
        IModelCollection<IMeasureEntity> AllMeasureEntities { get; }

        /// <summary>
        /// The measure entity or unit with the code, or null.
        /// </summary>
        T GetByCode<T>(string code) where T : class, ICodeableApiObject;

        /// <summary>
        /// The measurement data as JSON.
        /// </summary>
        string ToJson();

        /// <summary>
        /// Closes the session.
        /// </summary>
        void Close();

        /// <summary>
        /// Event occuring when session is closed
        /// </summary>
        event EventHandler Closed;

        /// <summary>
        /// Event occuring when a session in an invalid state
        /// </summary>
        event EventHandler Faulted;
    }
}
