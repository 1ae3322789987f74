// Stand-in for the catalogue engine: Transaction, a transaction of the property model (Transactions). Not the real engine.
using Welletec.Polynom.Engine.Common.Interfaces;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Transactions
{
    public class Transaction : IIdentificable
    {
        private static int _lastId;

        public Transaction(short typeId)
        {
            TypeId = typeId;
            ObjectId = Interlocked.Increment(ref _lastId);
            IsActive = true;
        }

        public short TypeId { get; }

        public int ObjectId { get; }

        /// <summary> True from the start until the transaction is committed or rolled back. </summary>
        public bool IsActive { get; internal set; }

        /// <summary> How many changes its transaction manager had recorded when it started: those after it are made in it. </summary>
        internal int FirstChange { get; init; }
    }
}
