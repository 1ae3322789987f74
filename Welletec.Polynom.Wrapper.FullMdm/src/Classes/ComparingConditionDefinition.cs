/*
 * Wraps a search-model comparing condition definition as an API object: each API property reads
 * through to the wrapped model object, and each setter or Delete sends the change through the
 * comparing-condition event logger so it is recorded with old and new values. The constructor
 * stores the wrapped object, subscribes to it as a publisher and builds the Identifier from its
 * ObjectId. Operation and Options are converted between the model's enums and API integers by
 * EnumConverter, using the wrapped object's CurrentType to pick the mapping. Their log entries
 * show names taken from the wrapped Metadata rather than raw numbers. Role properties such as
 * Metadata, Source and Destination pass the related model objects to Registry.Factory on each
 * read.
 */
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using ModelCodification = Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using ModelPresentation = Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Resources;
using ModelSearch = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search;
using Welletec.Polynom.Common.Subscriptions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Определение условия сравнения.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class ComparingConditionDefinition : ApiObject, IComparingConditionDefinition
    {
        /// <summary>
        /// Конструктор класса <see cref="ComparingConditionDefinition"/>. 
        /// </summary>
        /// <param name="wrapperComparingConditionDefinition"> Экземпляр <see cref="IComparingConditionDefinition"/>, на основе которого
        /// создается данный экземпляр  <see cref="ComparingConditionDefinition"/>. </param> 
        /// <param name="registry"> Экземпляр <see cref="IFullMdmRegistry"/>. </param> 
        /// <param name="subscriptionsManager"> Менеджер подписок. </param> 
        /// <param name="objectIdMapper"> Маппер идентификаторов объектов. </param> 
        public ComparingConditionDefinition(ModelSearch.IComparingConditionDefinition wrapperComparingConditionDefinition, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            // Stored first because the subscription and the identifier step below both read the
            // wrapped object through this property.
            WrapperComparingConditionDefinition = wrapperComparingConditionDefinition;

            // Registers MainPropertySubscriber with the wrapped object as its publisher at the
            // highest priority; the direct cast requires the wrapped object to implement
            // IPublisher, otherwise the constructor throws InvalidCastException.
            MainPropertySubscriber.SubscribeTo((IPublisher)WrapperComparingConditionDefinition, new SubscriptionInfo(SubscriptionPriority.Highest), SubscriptionMode.Default);

            // The type name is parsed from a fixed string; if ObjectType has no member with this
            // name, TryParse returns false and Identifier keeps whatever value the base
            // constructor left.
            if (Enum.TryParse("ComparingConditionDefinition", out ObjectType objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperComparingConditionDefinition.ObjectId);
            }
        }

        /// <summary>
        /// Looked up through the registry on every access, so the instance holds no logger
        /// reference of its own.
        /// </summary>
        private ComparingConditionDefinitionLogger ComparingConditionDefinitionLogger => Registry.EventLoggersSource.ComparingConditionDefinitionLogger;

        /// <inheritdoc/>
        public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(((IStoreable)WrapperComparingConditionDefinition).StorageType);

        /// <inheritdoc/>
        public override bool WrapperWriteAccess => ((IStoreable)WrapperComparingConditionDefinition).WriteAccess;

        /// <inheritdoc/>
        public string Name
        {
            // Reads through the changeable-name view of the wrapped object; nothing is cached in
            // this class.
            get => ((ModelPresentation.IAbleToHaveChangeableName)WrapperComparingConditionDefinition).Name; 
            set
            {
                string oldValue = Name; 
                string newValue = value;
                // Only a real change is logged, and the lambda given to the logger writes its
                // third argument into the Name of its first argument. The direct assignment after
                // this block runs in every case, so an equal value is still written to the wrapped
                // object, just without a log entry.
                if (oldValue != newValue)
                {
                    ComparingConditionDefinitionLogger.LogPropertyEditing(
                        (comparingConditionDefinition, _, newName) =>
                        {
                            ((ModelPresentation.IAbleToHaveChangeableName)comparingConditionDefinition).Name = newName;
                        },
                        WrapperComparingConditionDefinition,
                        StringResources.Name,
                        oldValue,
                        newValue);
                }

                ((ModelPresentation.IAbleToHaveChangeableName)WrapperComparingConditionDefinition).Name = value;
            }
        }

        /// <inheritdoc/>
        public string Code
        {
            get => ((ModelCodification.ICodeableApiObject)WrapperComparingConditionDefinition).Code; 
            set
            {
                string oldValue = Code; 
                string newValue = value;
                // Same pattern as Name: an entry is logged only when the code differs, and the
                // direct write after the block happens either way.
                if (oldValue != newValue)
                {
                    ComparingConditionDefinitionLogger.LogPropertyEditing(
                        (comparingConditionDefinition, _, newCode) =>
                        {
                            ((ModelCodification.ICodeableApiObject)comparingConditionDefinition).Code = newCode;
                        },
                        WrapperComparingConditionDefinition,
                        StringResources.Code,
                        oldValue,
                        newValue);
                }

                ((ModelCodification.ICodeableApiObject)WrapperComparingConditionDefinition).Code = value;
            }
        }

        /// <inheritdoc/>
        [MetaMemberType(MemberTypes.Attribute)]
        public bool IsMandatory 
        {
            get => WrapperComparingConditionDefinition.IsMandatory;
            set
            {
                bool oldValue = IsMandatory; 
                bool newValue = value;
                if (oldValue != newValue)
                {
                    ComparingConditionDefinitionLogger.LogPropertyEditing(
                        (comparingConditionDefinition, _, newIsMandatory) =>
                        {
                            comparingConditionDefinition.IsMandatory = newIsMandatory;
                        },
                        WrapperComparingConditionDefinition,
                        StringResources.IsMandatory,
                        oldValue,
                        newValue);
                }
                
                // Written whether or not the value changed; the logged lambda sets the same
                // property through the model interface, with no cast needed.
                WrapperComparingConditionDefinition.IsMandatory = value; 
            }
        }

        /// <inheritdoc/>
        [MetaMemberType(MemberTypes.Attribute)]
        public int Operation
        {
            // EnumConverter receives CurrentType as well as the stored model operation, so the API
            // number is computed for the condition's current comparison type.
            get => EnumConverter.GetApiCompareOperation(WrapperComparingConditionDefinition.Operation, WrapperComparingConditionDefinition.CurrentType); 
            set
            {
                int oldValueApi = Operation;
                int newValueApi = value;
                // Unlike Name, there is no direct write after this block. When the values are
                // equal nothing happens, and when they differ the wrapped Operation changes only
                // through the lambda given to the logger.
                if (oldValueApi != newValueApi)
                {
                    IList<ComparisonOperation> comparisonOperations = WrapperComparingConditionDefinition.Metadata.ComparisonOperations;
                    // Log names come from the metadata's list of operations, matched on the API
                    // value. A value missing from that list gives a null name instead of an
                    // exception.
                    string oldValuePresentation = comparisonOperations.FirstOrDefault(operation => operation.Value == oldValueApi)?.Name;
                    string newValuePresentation = comparisonOperations.FirstOrDefault(operation => operation.Value == newValueApi)?.Name;

                    ComparingConditionDefinitionLogger.LogPropertyEditing<string>(
                        (_, _, _) =>
                        {
                            // The lambda ignores its arguments and converts newValueApi back to a
                            // model operation, using CurrentType as it is when the lambda runs.
                            WrapperComparingConditionDefinition.Operation = EnumConverter.GetModelCompareOperation(newValueApi, WrapperComparingConditionDefinition.CurrentType);
                        },
                        WrapperComparingConditionDefinition,
                        StringResources.Operation,
                        oldValuePresentation, 
                        newValuePresentation);
                }
            }
        }

        /// <inheritdoc/>
        [MetaMemberType(MemberTypes.Attribute)]
        public int Options
        {
            get => EnumConverter.GetApiCompareOptions(WrapperComparingConditionDefinition.Options, WrapperComparingConditionDefinition.CurrentType);
            set
            {
                int oldValueApi = Options;
                int newValueApi = value;
                // Options is a bit set in API form. As with Operation, equal values are ignored
                // and the wrapped Options change only through the logged lambda.
                if (oldValueApi != newValueApi)
                {
                    // First throws InvalidOperationException if no operation in the metadata has a
                    // Value equal to the API value of Operation. The setter then fails before anything
                    // is logged or written.
                    int operationApi = Operation;
                    // Option names are taken from the currently selected operation, so which flags
                    // can be named depends on the Operation value.
                    var modelOperation = WrapperComparingConditionDefinition.Metadata.ComparisonOperations.First(operation => operation.Value == operationApi);
                    // An option is listed when all its bits are already set in the old value,
                    // since OR-ing it in leaves the value unchanged. With old value 5 and options
                    // valued 1, 2 and 4, 5|1 and 5|4 stay 5 while 5|2 is 7, so the options valued
                    // 1 and 4 are listed. An option valued 0 always matches.
                    var oldPresentationOptions = modelOperation.Options.Where(option => (oldValueApi | option.Value) == oldValueApi)
                        .Select(option => option.Name)
                        .ToList();

                    // Names are joined with ", " only when there are two or more, because
                    // Aggregate without a seed throws on an empty list. With no match
                    // FirstOrDefault gives null, and with one match it gives that name.
                    string oldValuePresentation = oldPresentationOptions.Count > 1 ? oldPresentationOptions.Aggregate((leftOption, rightOption) => $"{leftOption}, {rightOption}") : oldPresentationOptions.FirstOrDefault();

                    var newPresentationOptions = modelOperation.Options.Where(option => (newValueApi | option.Value) == newValueApi)
                        .Select(option => option.Name)
                        .ToList();

                    // Same selection and joining as for the old value, applied to the new bit set.
                    string newValuePresentation = newPresentationOptions.Count > 1 ? newPresentationOptions.Aggregate((leftOption, rightOption) => $"{leftOption}, {rightOption}") : newPresentationOptions.FirstOrDefault();

                    ComparingConditionDefinitionLogger.LogPropertyEditing<string>(
                        (_, _, _) =>
                        {
                            // Converted back to model options with CurrentType, the same input the
                            // getter uses for the opposite direction.
                            WrapperComparingConditionDefinition.Options = EnumConverter.GetModelCompareOptions(newValueApi, WrapperComparingConditionDefinition.CurrentType);
                        },
                        WrapperComparingConditionDefinition,
                        StringResources.Options,
                        oldValuePresentation,
                        newValuePresentation);
                }
            }
        }

        /// <inheritdoc/>
        [MetaMemberType(MemberTypes.Role)]
        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IComparingConditionDefinitionMetadata Metadata => Registry.Factory.Create(WrapperComparingConditionDefinition.Metadata) as IComparingConditionDefinitionMetadata;

        /// <inheritdoc/>
        public void Delete()
        {
            // The deletion runs inside LogDeleting, which also receives the wrapped object for the
            // log entry.
            ComparingConditionDefinitionLogger.LogDeleting(
                () =>
                {
                    ((IDeleteable)WrapperComparingConditionDefinition).Delete(); 
                },
                WrapperComparingConditionDefinition);
        }

        /// <inheritdoc/>
        [MetaMemberType(MemberTypes.Role)]
        public ILinkDefinition LinkDefinition => Registry.Factory.Create(WrapperComparingConditionDefinition.LinkDefinition) as ILinkDefinition;

        /// <inheritdoc/>
        [MetaMemberType(MemberTypes.Role)]
        public IComparingConditionDefinitionEnd Source => Registry.Factory.Create(WrapperComparingConditionDefinition.Source) as IComparingConditionDefinitionEnd;

        /// <inheritdoc/>
        [MetaMemberType(MemberTypes.Role)]
        public IComparingConditionDefinitionEnd Destination => Registry.Factory.Create(WrapperComparingConditionDefinition.Destination) as IComparingConditionDefinitionEnd;

        /// <inheritdoc/>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public PropertyMixedComparisonType CurrentType => EnumConverter.ToPropertyMixedComparisonType(WrapperComparingConditionDefinition.CurrentType);

        /// <summary>
        /// Враппер <see cref="IComparingConditionDefinition"/>.
        /// </summary>
        public ModelSearch.IComparingConditionDefinition WrapperComparingConditionDefinition { get; }

        /// <inheritdoc/>
        public IDeleteable WrapperDeleteableApiObject => WrapperComparingConditionDefinition;

        /// <inheritdoc/>
        public ModelPresentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperComparingConditionDefinition;

        /// <inheritdoc/>
        public ModelPresentation.IAbleToHaveName WrapperAbleToHaveName => WrapperComparingConditionDefinition;

        /// <inheritdoc/>
        public ModelCodification.ICodeableApiObject WrapperCodeableApiObject => WrapperComparingConditionDefinition;

        /// <inheritdoc/>
        public override bool WrapperIsAlive() => ((IAbleToDie)WrapperComparingConditionDefinition)?.IsAlive ?? false;

        /// <inheritdoc/>
        public override void WrapperSignAllDerived()
        {
            // The base class signs its derived members first, then the wrapped model object does;
            // a null wrapped object skips the second call.
            base.WrapperSignAllDerived();
            ((IModelObject)WrapperComparingConditionDefinition)?.SignAllDerived();
        }
    }
}
