// Stand-in for the catalogue engine: BeforeLastCommitEventArgs, what the last commit of a transaction is about to store (Transactions). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.SerialNumbersPackage;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Transactions
{
    public class BeforeLastCommitEventArgs : EventArgs
    {
        /// <summary> The objects the engine changed by itself in the transaction. </summary>
        public ISet<object> AutoModifiedObjectSet { get; } = new HashSet<object>();

        /// <summary> The property definitions the user set by hand, per owner changed in the transaction. </summary>
        public IDictionary<IPropertyOwner, ICollection<IPropertyDefinition>> ManualModifiedObjectSet { get; } = new Dictionary<IPropertyOwner, ICollection<IPropertyDefinition>>();

        /// <summary> The owners whose serial numbers the engine gives; read at the same index as <see cref="AutoSerialNumberFlags"/>. </summary>
        public IList<ISerialNumberOwner> AutoSerialNumberOwners { get; } = new List<ISerialNumberOwner>();

        public IList<SerialNumberFlags> AutoSerialNumberFlags { get; } = new List<SerialNumberFlags>();

        /// <summary> The owners whose serial numbers the user gave. </summary>
        public ISet<ISerialNumberOwner> ManualSerialNumberOwners { get; } = new HashSet<ISerialNumberOwner>();
    }
}
