// Stand-in for the catalogue engine: what the event log's records and groups name by the ids they are made with. Not the real engine.
using Welletec.Polynom.Engine.Common.Identificable;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties
{
    public partial class ModelObjectProxy
    {
        /// <summary>
        /// What a record or a group of the event log names by the ids it is made with is found among what this registry
        /// holds (the event log's registry holds the property model): a session's group names its user (userObjectId,
        /// userTypeId); what is made in a group (a record, a transaction's group) is of the group's user; a record names the
        /// object it is about (loggedObjectId, loggedTypeId) and the reference of the id it is given (referenceId, which is
        /// not the record's own id).
        /// </summary>
        private void FindLoggedObjects(ModelObjectProxy made)
        {
            if (made is not (IEventRecord or ISessionRecordsGroup or ITransactionRecordsGroup))
            {
                return;
            }

            made.SetValue("User", made.GetValue("group") is ModelObjectProxy group
                ? group.GetValue("User")
                : FindLogged(typeof(IUser), made.GetValue("userTypeId"), made.GetValue("userObjectId")));
            if (made is IEventRecord)
            {
                made.SetValue("LoggedObject", FindLogged(typeof(IModelObject), made.GetValue("loggedTypeId"), made.GetValue("loggedObjectId")));
                made.SetValue("Reference", made._values.Remove("Id", out var referenceId) && !Equals(referenceId, Guid.Empty)
                    ? Find(typeof(IReference), [referenceId], [])
                    : null);
            }
        }

        /// <summary> The <paramref name="type"/> of the ids, if there is one. </summary>
        private object FindLogged(Type type, object typeId, object objectId)
        {
            return objectId is int id and not 0 ? Find(type, [CoreObjectIdentifier.Create((short)typeId, id)], []) : null;
        }
    }
}
