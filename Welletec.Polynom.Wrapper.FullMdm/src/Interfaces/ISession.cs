using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using System;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Information about a wrapper object session
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface ISession : IAbleToHaveId, IDisposable
    {
        Manual.SpecInterfaces.ISessionDefinition SessionDefinition { get; }
        /// <summary>
        /// Sets whether to use wrapper session in exclusive mode for binding database connections to threads, if true - in exclusive mode
        /// </summary>
        bool IsExclusive { get; set; }


        /// <summary>
        /// Indicates the current activity of the session. 
        /// It becomes "False" after calling the "Dispose" method
        /// or confirming a transaction (<see cref="ITransaction.Commit"/>, <see cref="ITransactionAsync.CommitAsync"/>),
        /// or rejecting transaction (<see cref="ITransaction.Abort()"/>, <see cref="ITransactionAsync.AbortAsync"/>)
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        bool IsActive { get; }


        /// <summary>
        /// Wrapped session for accessing to a object from database
        /// </summary>
        ISessionObjects Objects { get; }


        /// <summary>
        /// Wrapped session manager for accessing to security objects in database
        /// </summary>
        ISecurityManager SecurityManager { get; }


        /// <summary>
        ///  Wrapped session of the storage to inform the system about defaults for unavailable MCC
        /// </summary>
        IStorage Storage { get; }


        /// <summary>
        /// Full text indexes
        /// </summary>
        IFullTextIndex FullTextIndex { get; }

        /// <summary>
        /// Metadata of the session (property definition metadata by property type)
        /// </summary>
        ISessionMetadata Metadata { get; }


        /// <summary>
        /// Session language
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        string Language { get; set; }


        /// <summary>
        /// Asynchronous loads full-text index for the session
        /// </summary>
        IAsyncOperation LoadFullTextIndexAsync();

        /// <summary>
        /// Event occuring when session is closed
        /// </summary>
        event EventHandler Closed;

        /// <summary>
        /// Event occuring when a session in an invalid state
        /// </summary>
        event EventHandler Faulted;

        /// <summary>
        /// Closes the session: raises Closed and disposes it
        /// </summary>
        void Close();
    }
}
