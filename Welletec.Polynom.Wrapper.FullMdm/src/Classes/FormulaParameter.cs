/*
 * Wraps a formula parameter from the properties model as a full MDM API object. Name, body and
 * position pass straight through to the wrapped parameter in both directions, and the owning
 * formula is turned into an API object by the registry factory. The constructor stores the wrapped
 * parameter, subscribes the main property subscriber to it and sets the identifier from its object
 * id. Delete calls the wrapped object directly, with no logger involved.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using System;


namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Параметр формулы.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class FormulaParameter : ApiObject, IFormulaParameter
    {

        public FormulaParameter
        (
            Properties.Extensions.Model.Formulas.IFormulaParameter wrapperFormulaParameter,
            IFullMdmRegistry registry,
            ISubscriptionsManager subscriptionsManager,
            IObjectIdMapper objectIdMapper) :
            base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperFormulaParameter = wrapperFormulaParameter;
            // The subscription is made right after the wrapped parameter is stored, because it is
            // the object being subscribed to.
            MainPropertySubscriber.SubscribeTo(WrapperFormulaParameter, new(SubscriptionPriority.FullMdm));
            // The identifier is assigned only if the name parses as an ObjectType value.
            if (Enum.TryParse<ObjectType>("FormulaParameter", out var objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, ((IIdentificable)WrapperFormulaParameter).ObjectId);
            }
        }


        public override ObjectStorageType WrapperStorageType => WrapperFormulaParameter.StorageType.ToObjectStorageType();

        public override bool WrapperWriteAccess => WrapperFormulaParameter.WriteAccess;


        public string Name
        {
            get => WrapperFormulaParameter.Name;
            set => WrapperFormulaParameter.Name = value;
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public string Body
        {
            get => WrapperFormulaParameter.Body;
            set => WrapperFormulaParameter.Body = value;
        }

        /// <summary>
        /// Marked as a derived attribute, yet the setter still writes the value straight to the
        /// wrapped parameter.
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public int Position
        {
            get => WrapperFormulaParameter.Position;
            set => WrapperFormulaParameter.Position = value;
        }

        [MetaMemberType(MemberTypes.Role)]
        public IFormula Formula => Registry.Factory.Create(WrapperFormulaParameter.Formula) as IFormula;

        /// <summary>
        /// Read from the wrapped parameter on every access, not stored in this object.
        /// </summary>
        public Guid Id => WrapperFormulaParameter.Id;

        public Properties.Extensions.Model.Formulas.IFormulaParameter WrapperFormulaParameter { get; }

        public Common.Extensions.Model.Presentation.IAbleToHaveChangeableName
            WrapperAbleToHaveChangeableName => WrapperFormulaParameter;

        public Common.Extensions.Model.Presentation.IAbleToHaveName
            WrapperAbleToHaveName => WrapperFormulaParameter;

        public Common.Extensions.Model.IDeleteable
            WrapperDeleteableApiObject => WrapperFormulaParameter;

        public void Delete()
        {
            // No logger is used here, unlike FormulaGroup.Delete.
            WrapperFormulaParameter.Delete();
        }


        public override bool WrapperIsAlive()
        {
            // Reports false instead of throwing when there is no wrapped parameter.
            return WrapperFormulaParameter?.IsAlive ?? false;
        }

        public override void WrapperSignAllDerived()
        {
            // The base class is signed first, then the wrapped parameter if there is one.
            base.WrapperSignAllDerived();
            WrapperFormulaParameter?.SignAllDerived();
        }
    }
}
