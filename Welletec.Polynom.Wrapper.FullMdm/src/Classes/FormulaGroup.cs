/*
 * Wraps a formula group from the properties model as a full MDM API object, passing reads and
 * writes through to the wrapped group and turning the objects it returns into API objects through
 * the registry factory. The constructor stores the wrapped group, takes the formula group logger,
 * subscribes the main property subscriber and sets the identifier from the wrapped object's id.
 * Moving, creating and deleting hand the real operation to a logger method as a lambda, together
 * with the values to be logged. The child collections are built on first access and cached in the
 * two member fields.
 */
using System.ComponentModel;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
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
    /// Группа формул.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class FormulaGroup : BaseGroup, IFormulaGroup
    {
        /// <summary>
        /// Built on the first read of FormulaGroups and reused afterwards, so later reads return
        /// the same collection.
        /// </summary>
        private ICollectionWrappingMember<IFormulaGroup> _formulaGroupsMember;
        private ICollectionWrappingMember<IFormula> _formulasMember;

        public FormulaGroup(
            Properties.Extensions.Model.Formulas.IFormulaGroup wrapperFormulaGroup,
            IFullMdmRegistry registry,
            ISubscriptionsManager subscriptionsManager,
            IObjectIdMapper objectIdMapper) : base(wrapperFormulaGroup, registry, subscriptionsManager, objectIdMapper)
        {
            // Set here because MoveTo, CreateFormulaGroup and Delete all go through this logger.
            Logger = Registry.EventLoggersSource.FormulaGroupLogger;
            WrapperFormulaGroup = wrapperFormulaGroup;

            MainPropertySubscriber.SubscribeTo(WrapperFormulaGroup, new(SubscriptionPriority.FullMdm));
            // The identifier is assigned only if the name parses as an ObjectType value; otherwise
            // this constructor leaves it unassigned.
            if (Enum.TryParse<ObjectType>("FormulaGroup", out var objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, ((IIdentificable)WrapperFormulaGroup).ObjectId);
            }
        }

        public override ObjectStorageType WrapperStorageType => WrapperFormulaGroup.StorageType.ToObjectStorageType();

        public override bool WrapperWriteAccess => WrapperFormulaGroup.WriteAccess;

        public void MoveTo(IFormulaGroupOwner destinationGroupOwner)
        {
            // The current owner is the parent group or, when there is none, the catalog; its name
            // is logged as the move's source.
            var currentOwner = WrapperFormulaGroup.BaseParentGroup ?? (Common.Extensions.Model.Presentation.IAbleToHaveName)WrapperFormulaGroup.Catalog;
            var currentName = currentOwner.Name;
            // The runtime type of the destination decides the branch: a group destination is
            // passed to the wrapped MoveTo, a catalog destination passes a null group, and any
            // other type leaves the method without doing anything.
            if (destinationGroupOwner.WrapperFormulaGroupOwner is Common.Extensions.Model.Catalogization.IBaseGroup destinationGroup)
            {
                // Moving to the owner it already has returns early, so nothing is moved or logged.
                if (Equals(currentOwner, destinationGroup))
                {
                    return;
                }
                var newName = destinationGroup.Name;
                Logger.LogMoving(w => WrapperFormulaGroup.MoveTo(destinationGroup), WrapperFormulaGroup, currentName, newName);

            }

            else if (destinationGroupOwner.WrapperFormulaGroupOwner is Common.Extensions.Model.Catalogization.IBaseCatalog destinationGroupOwnerAsCatalog)
            {
                if (Equals(currentOwner, destinationGroupOwnerAsCatalog))
                {
                    return;
                }
                var newName = destinationGroupOwnerAsCatalog.Name;
                // The catalog itself is not passed; the wrapped MoveTo receives a null group.
                Logger.LogMoving(w => WrapperFormulaGroup.MoveTo((Common.Extensions.Model.Catalogization.IBaseGroup)null), WrapperFormulaGroup, currentName, newName);

            }
        }

        public bool CanMoveTo(IFormulaGroupOwner destinationGroupOwner)
        {
            // A destination whose wrapped owner is not an IBaseGroup, such as a catalog, reaches
            // the wrapped check as null.
            return WrapperFormulaGroup.CanMoveTo(destinationGroupOwner.WrapperFormulaGroupOwner as Common.Extensions.Model.Catalogization.IBaseGroup);
        }

        public IFormulaGroup CreateFormulaGroup(string name, Guid? id = null, ObjectStorageType storageType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType.Persistent)
        {
            var wrapperFormulaGroup = Logger.LogCreating(() =>
             {
                 // Thrown inside the lambda, so the refusal happens within LogCreating: a group
                 // whose storage type is Permanent cannot get new child groups.
                 if (WrapperFormulaGroup.StorageType == Welletec.Polynom.Engine.Core.Entity.CoreObjectStorageType.Permanent)
                     throw new Welletec.Polynom.Engine.Core.Exceptions.ChangePermanentObjectException();
                 // HasId decides whether the caller's id is used or the wrapped group chooses one.
                 return id.HasId() ? WrapperFormulaGroup.CreateFormulaGroup(id.Value, name) : WrapperFormulaGroup.CreateFormulaGroup(name);
             });
            return Registry.Factory.CreateFormulaGroup(wrapperFormulaGroup);

        }


        public IFormula CreateFormula(
            string name,
            string body,
            string code = null,
            string description = null,
            Guid? id = null,
            ObjectStorageType storageType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType.Persistent)
        {
            // Formulas are logged with the formula logger, not the group logger, and are created
            // by the formulas package registry with this group as parent; when id has no value a
            // new Guid is generated.
            var wrapperFormula = Registry.EventLoggersSource.FormulaLogger.LogCreating(() =>
            {
                var result = Registry.PropertiesModelRegistry.FormulasPackageRegistry.CreateFormula(
                    id.HasId() ? id.Value : Guid.NewGuid(),
                    storageType.FromObjectStorageType(),
                    WrapperFormulaGroup,
                    name);
                return result;
            });
            // Body is always assigned, even when null. Code is skipped when it is null, empty or
            // whitespace, while description is skipped only when it is null or empty, so a
            // description of "  " is still stored.
            wrapperFormula.Body = body;
            if (!string.IsNullOrWhiteSpace(code))
            {
                wrapperFormula.Code = code;
            }
            if (!string.IsNullOrEmpty(description))
            {
                wrapperFormula.Description = description;
            }

            return Registry.Factory.CreateFormula(wrapperFormula);
        }


        public void Delete()
        {
            // The wrapped group is deleted inside the logger call and passed to it for logging.
            Logger.LogDeleting(() => WrapperFormulaGroup.Delete(), WrapperFormulaGroup);

        }

        /// <summary>
        /// The collection member is created once with this group as owner and the property name,
        /// and then reused.
        /// </summary>
        public Common.Extensions.Model.IModelCollection<IFormulaGroup> FormulaGroups => (_formulaGroupsMember ?? (_formulaGroupsMember = Registry.Factory.CreateCollectionMember<Properties.Extensions.Model.Formulas.IFormulaGroup, IFormulaGroup>(WrapperFormulaGroup.FormulaGroups, this, nameof(FormulaGroups)))).Collection;

        [MetaMemberType(MemberTypes.Role)]
        public IFormulaGroup ParentGroup => Registry.Factory.Create(WrapperFormulaGroup.ParentGroup) as IFormulaGroup;

        public Common.Extensions.Model.IModelCollection<IFormula> Formulas => (_formulasMember ?? (_formulasMember = Registry.Factory.CreateCollectionMember<Properties.Extensions.Model.Formulas.IFormula, IFormula>(WrapperFormulaGroup.Formulas, this, nameof(Formulas)))).Collection;

        public Properties.Extensions.Model.Formulas.IFormulaGroup WrapperFormulaGroup { get; }

        public Common.Extensions.Model.Catalogization.IBaseGroup WrapperBaseGroup => WrapperFormulaGroup;

        /// <summary>
        /// An explicit cast, so reading this throws InvalidCastException if the wrapped group does
        /// not implement ILocateableApiObject.
        /// </summary>
        public Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject WrapperLocateableApiObject => (Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject)WrapperFormulaGroup;

        public Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperFormulaGroup;

        public Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperFormulaGroup;

        public Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperFormulaGroup;

        public Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => WrapperFormulaGroup;

        public Properties.Extensions.Model.Formulas.IFormulaGroupOwner WrapperFormulaGroupOwner => WrapperFormulaGroup;

        public Common.Extensions.Model.Catalogization.IBaseGroupOwner WrapperBaseGroupOwner => WrapperFormulaGroup;

        public override bool WrapperIsAlive()
        {
            // Reports false instead of throwing when there is no wrapped group.
            return WrapperFormulaGroup?.IsAlive ?? false;
        }

        public override void WrapperSignAllDerived()
        {
            // The base class is signed first and the wrapped group after it; a null wrapped group
            // is skipped.
            base.WrapperSignAllDerived();
            WrapperFormulaGroup?.SignAllDerived();
        }

    }
}
