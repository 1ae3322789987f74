/*
 * Wraps the security settings of one concept within a structure for the FullMdm API. The
 * constructor stores the wrapped object, subscribes to it at very low priority and builds its
 * identifier the same way as the other wrappers. The Rights collection is wrapped lazily on first
 * access and kept. Concept and StructureSecurity are turned into API objects by the registry
 * factory on each read.
 */
using System;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Common.Subscriptions;
using System.ComponentModel;
using Welletec.Polynom.Engine.Common.Interfaces;
using EnumConverter = Welletec.Polynom.Wrapper.FullMdm.Helpers.EnumConverter;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    // wrapper class
    [Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions(Attributes.GenerationOptions.ShouldBeGenerated)]
    internal class StructureConceptSecurity : ApiObject, IStructureConceptSecurity
    {
        /// <summary>
        /// Stays null until Rights is first read; afterwards the same wrapping member is reused.
        /// </summary>
        private ICollectionWrappingMember<IStructureConceptRight> _rightsMember;
        public StructureConceptSecurity(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureConceptSecurity wrapperStructureConceptSecurity, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperStructureConceptSecurity = wrapperStructureConceptSecurity;
            // Construction fails with InvalidCastException if the wrapped security is not an
            // IPublisher.
            MainPropertySubscriber.SubscribeTo((IPublisher)WrapperStructureConceptSecurity, new SubscriptionInfo(SubscriptionPriority.VeryLow));
            if (Enum.TryParse("StructureConceptSecurity", out Enums.ObjectType objectType))
                Identifier = new ApiObjectIdentifier(objectType, WrapperStructureConceptSecurity.ObjectId);
        }

        /// <inheritdoc />
        public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperStructureConceptSecurity.StorageType);

        /// <inheritdoc />
        public override bool WrapperWriteAccess => WrapperStructureConceptSecurity.WriteAccess;

        /// <summary>
        /// On the first call, the wrapped Rights collection is wrapped with this object as owner
        /// and stored. Later calls return that stored member's Collection without asking the
        /// factory again.
        /// </summary>
        public IModelCollection<IStructureConceptRight> Rights =>
            (_rightsMember ?? (_rightsMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureConceptRight, IStructureConceptRight>(WrapperStructureConceptSecurity.Rights, this))).Collection;



        /// <summary>
        /// A new lookup through the factory on every read; the as cast yields null if the result is
        /// not an IConcept.
        /// </summary>
        [MetaMemberType(Attributes.MemberTypes.Role)]
        public IConcept Concept => Registry.Factory.Create(WrapperStructureConceptSecurity.Concept) as IConcept;


        /// <summary>
        /// Same pattern as Concept: null if the factory result is not an IStructureSecurity.
        /// </summary>
        [MetaMemberType(Attributes.MemberTypes.Role)]
        public IStructureSecurity StructureSecurity => Registry.Factory.Create(WrapperStructureConceptSecurity.StructureSecurity) as IStructureSecurity;

        // wrapper member for API interface calls
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureConceptSecurity WrapperStructureConceptSecurity { get; }

        /// <summary>
        /// False if the wrapped object is not IAbleToDie or reports it is dead.
        /// </summary>
        public override bool WrapperIsAlive() => (WrapperStructureConceptSecurity as IAbleToDie)?.IsAlive ?? false;
        public override void WrapperSignAllDerived()
        {
            // Base signing first; a wrapped object that is not an IModelObject is skipped.
            base.WrapperSignAllDerived();
            (WrapperStructureConceptSecurity as IModelObject)?.SignAllDerived();
        }    }
}
