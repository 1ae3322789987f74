/*
 * Wraps a run-time classifier reflection and reports which ObjectType its classifier maps to.
 * Unlike the property wrappers, it hands only the services to the ApiObject base and makes no
 * subscription. The wrapped object sits in a get-only auto-property set once in the constructor.
 */
using System;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using MemberTypes = Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes;
#pragma warning disable CS1591

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptionsAttribute(GenerationOptions.ShouldBeGenerated)]
    internal class RunTimeClassifierReflection : 
        ApiObject, IRunTimeClassifierReflection
    {
        public RunTimeClassifierReflection(Common.Extensions.Model.MetaInformation.IRunTimeClassifierReflection wrapperRunTimeClassifierReflection, 
            IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) 
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperRunTimeClassifierReflection = wrapperRunTimeClassifierReflection;
            // If the literal name does not parse as an ObjectType, Identifier is not assigned
            // here.
            if (Enum.TryParse<ObjectType>("RunTimeClassifierReflection", out var type))
                Identifier = new ApiObjectIdentifier(type, WrapperRunTimeClassifierReflection.ObjectId);
        }

        /// <summary>
        /// Indicates that the object is editable and storable.
        /// </summary>
        public override bool WrapperWriteAccess
        {
           // Write access is read from the wrapped reflection on every call.
           get{ return WrapperRunTimeClassifierReflection.WriteAccess;}
        }

        /// <summary>
        /// Builds a core identifier from the classifier's ShortClassId and the constant 1, maps it
        /// to a full MDM identifier through the registry's ObjectIdMapper, and keeps only its
        /// ObjectType; this is recomputed on every read.
        /// </summary>
        public ObjectType RunTimeType => Registry.ObjectIdMapper.ToFullMdmApiObjectIdentifier(Welletec.Polynom.Engine.Common.Identificable.CoreObjectIdentifier.Create(WrapperRunTimeClassifierReflection.RunTimeClassifier.ShortClassId, 1)).ObjectType;

        public Common.Extensions.Model.MetaInformation.IRunTimeClassifierReflection WrapperRunTimeClassifierReflection { get; }
    }
}
