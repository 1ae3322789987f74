// Stand-in for the catalogue engine: reaches what the model keeps for a session. Not the real engine.
using System.Runtime.CompilerServices;
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;

namespace Welletec.Polynom.Engine.Core.Entity.ObjectSpace
{
    public static class ObjectSpaceExtensions
    {
        private static readonly ConditionalWeakTable<IObjectSpace, WrappersData> Data = new();

        /// <summary>
        /// What the model keeps for the session, made on first use; transactions take their type code from the
        /// one code space under the name "Transaction".
        /// </summary>
        public static WrappersData EnsureWrappersData(this IObjectSpace objectSpace, IPropertiesModelRegistry registry)
        {
            return Data.GetValue(objectSpace, _ => new WrappersData(RunTimeModelManagerFactory.EnsureTypeId("Transaction")));
        }
    }
}
