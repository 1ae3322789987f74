/*
 * Declares SessionMetadata as a partial ApiObject implementing ISessionMetadata and flagged with
 * GenerationOptions.ShouldBeGenerated; its only member here is a constructor.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    partial class SessionMetadata : ApiObject, ISessionMetadata
    {
        /// <summary>
        /// Passes the subscriptions manager, id mapper and registry unchanged to ApiObject and adds
        /// no logic of its own.
        /// </summary>
        public SessionMetadata(ISubscriptionsManager subscriptionsManager,
            IObjectIdMapper objectIdMapper, IFullMdmRegistry registry) :
            base(subscriptionsManager, objectIdMapper, registry)
        {
        }
    }
}
