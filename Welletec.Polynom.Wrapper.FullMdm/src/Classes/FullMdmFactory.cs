/*
 * Builds FullMdm wrapper objects around model objects from the Properties, Tickets, Security and
 * Measurements extension models. Each wrapper receives the registry, subscriptions manager and
 * object-id mapper given to the constructor. Most Create methods pass a key and a constructing
 * lambda to the class's Ensure helper. Sessions, session objects, the full-text index, additional
 * user options and tickets categories are instead constructed anew on every call. Create(object)
 * routes scope, reference and full-text objects by runtime type to dedicated helpers and
 * everything else to CreateInner, while CreatePropertyValueData maps each value proxy type to its
 * matching data class.
 */
using System;
using System.Collections.Generic;
using Welletec.Polynom.Common.Cache;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.EnumWithDescription;
using Welletec.Polynom.Wrapper.FullMdm.Classes;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BinaryProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BooleanProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.ColorProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.DoubleProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.FullText;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Security;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.TreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.Commands;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model.Categories;
using ApprovementStage = Welletec.Polynom.Wrapper.FullMdm.Classes.ApprovementStage;
using Welletec.Polynom.Engine.Common.Interfaces;


namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

    /// <summary>
    /// Фабрика для создания оберток на основе объектов из маппинга
    /// </summary>
    public partial class FullMdmFactory : IFullMdmFactory, IWrappingFactory, IDisposable
    {

        #region Закрытые поля
        /// <summary>
        /// Кеш оберток
        /// </summary>
        private readonly IObjectCache<ApiObjectIdentifier, IApiObject> _cache;

        /// <summary>
        /// Реестр конверторов для value полей
        /// </summary>
        private readonly IFullMdmRegistry _registry;

        /// <summary>
        /// Менеджер подписок
        /// </summary>
        private readonly ISubscriptionsManager _subscriptionsManager;

        /// <summary>
        /// Кеш связей ConcreteDouble - обертка
        /// </summary>
        private readonly Dictionary<DoubleIdentifier, ApiObjectIdentifier> _doublePropValueIdentifiers = new Dictionary<DoubleIdentifier, ApiObjectIdentifier>();
        
        #endregion


        #region Конструкторы
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="subscriptionsManager"> Менеджер подписок </param>
        /// <param name="registry"> Реестр конверторов для value полей </param>
        /// <param name="objectIdMapper"> Сопоставитель идентификаторов обернутых объектов </param>
        /// <param name="cache"> Кеш оберток </param>
        public FullMdmFactory(ISubscriptionsManager subscriptionsManager, IFullMdmRegistry registry,
            IObjectIdMapper objectIdMapper, IObjectCache<ApiObjectIdentifier, IApiObject> cache)
        {
            // No argument is checked for null, so a null dependency is stored as given and handed
            // on unchanged to every wrapper built afterwards.
            _subscriptionsManager = subscriptionsManager;
            _registry = registry;
            // ObjectIdMapper is a get-only auto-property, so this constructor is the only place it
            // can be set, and every constructor call in this class that takes a mapper receives
            // this same instance.
            ObjectIdMapper = objectIdMapper;
            // The cache is supplied by the caller rather than created here, so its lifetime is
            // decided outside the factory.
            _cache = cache;
        }
        #endregion


        #region Интерфейсные
        /// <inheritdoc />
        public ISession CreateSession(ApiObjectIdentifier identifier, Guid id)
        {
            // A new Session is built on every call, with no Ensure lookup, so two calls with the
            // same identifier and id give two distinct objects; a caller that needs one shared
            // session must keep the returned instance itself.
            return new Session(_registry, _subscriptionsManager, ObjectIdMapper, identifier, id);
        }

        /// <inheritdoc />
        public ISessionObjects CreateSessionObjects(ApiObjectIdentifier identifier)
        {
            // Like CreateSession, this skips Ensure and returns a fresh SessionObjects each time,
            // even for an identifier already used.
            return new SessionObjects(_registry, _subscriptionsManager, ObjectIdMapper, identifier);
        }

        /// <inheritdoc />
        public IFullTextIndex CreateFullTextIndex()
        {
            // There is no input to key on, so each call yields a separate index; note that its
            // constructor takes the subscriptions manager first and the registry last, unlike the
            // wrappers below.
            return new FullTextIndex(_subscriptionsManager, ObjectIdMapper, _registry);
        }

        /// <inheritdoc />
        public IObjectIdMapper ObjectIdMapper { get; }

        /// <inheritdoc cref="System.Func&lt;TResult&gt;"/>
        public Func<bool> GetCheckLinkScopesFunc { get; set; }

        /// <inheritdoc />
        public IPropertyValueData CreatePropertyValueData(PropertyValueProxy proxy, bool needUseProxy = true, int hash = 0, Guid signature = default)
        {
            // Picks the data class by the runtime type of the proxy. needUseProxy, hash and
            // signature are forwarded unchanged, so with the defaults every data object gets hash
            // 0 and an empty Guid signature. The compiler rejects a case already covered by an
            // earlier one, so a proxy type deriving from a listed one must be placed above it.
            switch (proxy)
            {
                case BinaryPropertyValueProxy binaryPropertyValueProxy:
                    return new BinaryPropertyValueData(binaryPropertyValueProxy, needUseProxy, hash, signature);
                case BooleanPropertyValueProxy booleanPropertyValueProxy:
                    return new BooleanPropertyValueData(booleanPropertyValueProxy, needUseProxy, hash, signature);
                case ColorPropertyValueProxy colorPropertyValueProxy:
                    return new ColorPropertyValueData(colorPropertyValueProxy, needUseProxy, hash, signature);
                case DateTimePropertyValueProxy dateTimePropertyValueProxy:
                    return new DateTimePropertyValueData(dateTimePropertyValueProxy, needUseProxy, hash, signature);
                case DoublePropertyValueProxy doublePropertyValueProxy:
                    // Only the double variant is handed the registry in addition to the proxy
                    // settings; every other data class is built from the proxy and the three
                    // forwarded values alone.
                    return new DoublePropertyValueData(doublePropertyValueProxy, needUseProxy, hash, signature, _registry);
                // The plain enum proxy is tested before the Bool, Double, Int and String enum
                // proxies. A new enum proxy deriving from EnumPropertyValueProxy would therefore
                // need its case above this one.
                case EnumPropertyValueProxy enumPropertyValueProxy:
                    return new EnumPropertyValueData(enumPropertyValueProxy, needUseProxy, hash, signature);
                case EnumPropertyValueBoolProxy enumPropertyValueBoolProxy:
                    return new EnumBoolPropertyValueData(enumPropertyValueBoolProxy, needUseProxy, hash, signature);
                case EnumPropertyValueDoubleProxy enumPropertyValueDoubleProxy:
                    return new EnumDoublePropertyValueData(enumPropertyValueDoubleProxy, needUseProxy, hash, signature);
                case EnumPropertyValueIntProxy enumPropertyValueIntProxy:
                    return new EnumIntPropertyValueData(enumPropertyValueIntProxy, needUseProxy, hash, signature);
                case EnumPropertyValueStringProxy enumPropertyValueStringProxy:
                    return new EnumStringPropertyValueData(enumPropertyValueStringProxy, needUseProxy, hash, signature);
                case GuidPropertyValueProxy guidPropertyValueProxy:
                    return new GuidPropertyValueData(guidPropertyValueProxy, needUseProxy, hash, signature);
                case ImagePropertyValueProxy imagePropertyValueProxy:
                    return new ImagePropertyValueData(imagePropertyValueProxy, needUseProxy, hash, signature);
                case IntegerPropertyValueProxy integerPropertyValueProxy:
                    return new IntegerPropertyValueData(integerPropertyValueProxy, needUseProxy, hash, signature);
                // The optical proxy maps to a class named OpticPropertyValueData, not
                // OpticalPropertyValueData, which matters when searching for it.
                case OpticalPropertyValueProxy opticalPropertyValueProxy:
                    return new OpticPropertyValueData(opticalPropertyValueProxy, needUseProxy, hash, signature);
                case RtfPropertyValueProxy rtfPropertyValueProxy:
                    return new RtfPropertyValueData(rtfPropertyValueProxy, needUseProxy, hash, signature);
                case SetPropertyValueProxy setPropertyValueProxy:
                    return new SetPropertyValueData(setPropertyValueProxy, needUseProxy, hash, signature);
                case StringPropertyValueProxy stringPropertyValueProxy:
                    return new StringPropertyValueData(stringPropertyValueProxy, needUseProxy, hash, signature);
                case TablePropertyValueProxy tablePropertyValueProxy:
                    return new TablePropertyValueData(tablePropertyValueProxy, needUseProxy, hash, signature);
                // A null proxy matches no type pattern and lands here too, so it raises
                // ArgumentOutOfRangeException rather than ArgumentNullException. Any newly added
                // proxy type needs its own case above, or it will throw here.
                default:
                    throw new ArgumentOutOfRangeException(nameof(proxy));
            }
        }

        /// <inheritdoc />
        public object Create(object objectToCreate)
        {
            // Cases are tried top to bottom, so an object implementing several of these interfaces
            // is handled by the first one listed. For example, an object that is both an except
            // scope and a union scope becomes an except scope.
            switch (objectToCreate)
            {
                case Properties.Extensions.Model.Scopes.IExceptPropertyOwnerScope scope:
                    return CreateExceptPropertyOwnerScope(scope);
                case Properties.Extensions.Model.Scopes.IIntersectPropertyOwnerScope propertyOwnerScope:
                    return CreateIntersectPropertyOwnerScope(propertyOwnerScope);
                case Properties.Extensions.Model.Scopes.ILinkedWithPropertyOwnerScope scope:
                    return CreateLinkedWithPropertyOwnerScope(scope);
                case Properties.Extensions.Model.Scopes.IUnionPropertyOwnerScope propertyOwnerScope:
                    return CreateUnionPropertyOwnerScope(propertyOwnerScope);
                case Properties.Extensions.Model.Scopes.INamedPropertyOwnerScope propertyOwnerScope:
                    return CreateNamedPropertyOwnerScope(propertyOwnerScope);
                // Standard-reference collections and full-text search scopes are dispatched here
                // as well, ahead of the generic path, so they never reach CreateInner.
                case Properties.Extensions.Model.StandardReferences.IAllStandardReferences references:
                    return CreateAllStandardReferences(references);
                case Properties.Extensions.Model.FullText.IFullTextSearchScope fullTextSearchScope:
                    return CreateFullTextSearchScope( fullTextSearchScope);
                default:
                    // Everything not matched above goes to CreateInner, including null, because
                    // type patterns never match null. That method therefore decides what happens
                    // for null and unknown types.
                    return CreateInner(objectToCreate);
            }
        }

        /// <inheritdoc cref="System.Func&lt;TResult&gt;"/>
        public Func<Wrapper.Common.Extensions.Model.ICheckProtectionCallback> CheckProtectionCallbackFunc { get; set; }

        /// <inheritdoc />
        public IDoublePropertyValue CreateDoublePropertyValue(Properties.Extensions.Model.BaseProperties.NumericProperties.DoubleProperties.IDoublePropertyValue wrapperDoublePropertyValue, Measurements.Extensions.Model.IMeasureUnit measureUnit)
        {
            // Unlike the other Ensure calls, the key is not the wrapped object but an identifier
            // computed from both the value and the measure unit. The same identifier is also given
            // to the DoublePropertyValue constructor, so the lookup key and the wrapper's own
            // identifier always agree.
            var identifier = GetDoublePropertyValueIdentifier(wrapperDoublePropertyValue, measureUnit);
      
            // CreateMeasureUnit runs inside the lambda, so the measure-unit wrapper is only built
            // when Ensure invokes the lambda, not on every call.
            return Ensure(identifier, () => new DoublePropertyValue(wrapperDoublePropertyValue, _registry,
                _subscriptionsManager, ObjectIdMapper, identifier, CreateMeasureUnit(measureUnit)));
        }

        /// <inheritdoc />
        public IAdditionalUserOptions CreateAdditionalUserOptions(Wrapper.Security.Extensions.Model.IUserOptions wrapperUserOptions)
        {
            // Built directly without Ensure, so each call returns a new AdditionalUserOptions even
            // for the same source options object.
            return  new AdditionalUserOptions(wrapperUserOptions, _registry, _subscriptionsManager, ObjectIdMapper);
           
        }

        /// <inheritdoc />
        public IRestrictedListUserOptions CreateRestrictedListUserOptions(Wrapper.Properties.Extensions.Model.Security.IRestrictedListUserOptions wrapperRestrictedListUserOptions)
        {
            // The source object is the Ensure key, and construction sits in a lambda, so
            // RestrictedListUserOptions is only constructed when Ensure invokes it.
            return Ensure(wrapperRestrictedListUserOptions, () => new RestrictedListUserOptions(wrapperRestrictedListUserOptions, _registry,
                       _subscriptionsManager, ObjectIdMapper));
        }

        /// <inheritdoc />
        public ITicketsCategory CreateTicketsCategory(Tickets.Extensions.Model.Categories.ITicketsCategory ticketsCategory, ITicketsManager ticketsManager)
        {
            // The tickets manager comes from the caller rather than from the factory. Since no
            // Ensure key is involved, each call builds a new category wrapper, and different calls
            // may bind categories to different managers.
            return  new TicketsCategory(ticketsCategory, ticketsManager, _registry, _subscriptionsManager, ObjectIdMapper);
        }

        /// <inheritdoc />
        public IAccountableSecurityElementsContainer CreateAccountableSecurityElementsContainer(
            Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.IAccountableSecurityElementsContainer
                wrapperAccountableSecurityElementsContainer)
        {
            // The parameter is the Tickets model container; the returned interface is the FullMdm
            // one with the same short name, keyed in Ensure by the source container.
            return Ensure(wrapperAccountableSecurityElementsContainer, () => new AccountableSecurityElementsContainer(
                wrapperAccountableSecurityElementsContainer, _registry, _subscriptionsManager, ObjectIdMapper));
        }

        /// <inheritdoc />
        public IUserNotificationOptions CreateUserNotificationOptions(Wrapper.Security.Extensions.Model.IUserNotificationOptions wrapperUserNotificationOptions)
        {
            // Keyed by the source notification options, so passing the same source object again
            // goes through Ensure with the same key.
            return Ensure(wrapperUserNotificationOptions, () => new UserNotificationOptions(wrapperUserNotificationOptions, _registry,
                                   _subscriptionsManager, ObjectIdMapper));
        }

        /// <inheritdoc />
        public IAppointedConcept CreateAppointedConcept(Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept wrapperAppointedConcept)
        {
            // Appointed concepts are wrapped through Ensure with the source concept as key, like
            // the formulas below.
            return Ensure(wrapperAppointedConcept, () => new AppointedConcept(wrapperAppointedConcept, _registry,
                               _subscriptionsManager, ObjectIdMapper));
        }

        /// <inheritdoc />
        public IAppointedFormula CreateAppointedFormula(Wrapper.Properties.Extensions.Model.Formulas.IAppointedFormula wrapperAppointedFormula)
        {
            // The parameter type is spelled out in full to pick the Formulas model interface; the
            // result is the FullMdm IAppointedFormula.
            return Ensure(wrapperAppointedFormula, () => new AppointedFormula(wrapperAppointedFormula, _registry,
                               _subscriptionsManager, ObjectIdMapper));
        }

        /// <inheritdoc />
        public IApprovementStage CreateApprovementStage(
            Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.IApprovementStage
                wrapperApprovementStage)
        {
            // ApprovementStage here resolves through the using alias to the FullMdm.Classes type,
            // not to the Tickets model stage the parameter refers to.
            return Ensure(wrapperApprovementStage, () => new ApprovementStage(wrapperApprovementStage, _registry,
                               _subscriptionsManager, ObjectIdMapper));
        }

        /// <inheritdoc />
        public IBinaryPropertyDefinition CreateBinaryPropertyDefinition(
            Properties.Extensions.Model.BaseProperties.BinaryProperties.IBinaryPropertyDefinition
                wrapperBinaryPropertyDefinition)
        {
            // Definition and value wrappers of the same base type are separate Ensure calls keyed
            // on different source objects, so a definition and one of its values each get their
            // own wrapper.
            return Ensure(wrapperBinaryPropertyDefinition, () =>
                new BinaryPropertyDefinition(wrapperBinaryPropertyDefinition, _registry, _subscriptionsManager,
                    ObjectIdMapper));
        }

        /// <inheritdoc />
        public IBinaryPropertyValue CreateBinaryPropertyValue(
            Properties.Extensions.Model.BaseProperties.BinaryProperties.IBinaryPropertyValue wrapperBinaryPropertyValue)
        {
            // Binary values are wrapped with the same three shared dependencies as the binary
            // definition above.
            return Ensure(wrapperBinaryPropertyValue, () =>
                new BinaryPropertyValue(wrapperBinaryPropertyValue, _registry, _subscriptionsManager, ObjectIdMapper));
        }

        /// <inheritdoc />
        public IBooleanPropertyDefinition CreateBooleanPropertyDefinition(
            Properties.Extensions.Model.BaseProperties.BooleanProperties.IBooleanPropertyDefinition
                wrapperBooleanPropertyDefinition)
        {
            // Boolean definitions follow the same keyed pattern as the binary ones.
            return Ensure(wrapperBooleanPropertyDefinition, () =>
                new BooleanPropertyDefinition(wrapperBooleanPropertyDefinition, _registry, _subscriptionsManager,
                    ObjectIdMapper));
        }

        /// <inheritdoc />
        public IBooleanPropertyValue CreateBooleanPropertyValue(
            Properties.Extensions.Model.BaseProperties.BooleanProperties.IBooleanPropertyValue
                wrapperBooleanPropertyValue)
        {
            // Boolean values are keyed by the source value object, not by its definition.
            return Ensure(wrapperBooleanPropertyValue, () =>
                new BooleanPropertyValue(wrapperBooleanPropertyValue, _registry, _subscriptionsManager,
                    ObjectIdMapper));
        }

        /// <inheritdoc />
        public IBusinessProcessCommand CreateBusinessProcessCommand(
            Tickets.Extensions.Model.BusinessProcesses.Commands.IBusinessProcessCommand
                wrapperBusinessProcessCommand)
        {
            // Business process commands come from the Tickets model and are keyed by the source
            // command.
            return Ensure(wrapperBusinessProcessCommand, () =>
                new BusinessProcessCommand(wrapperBusinessProcessCommand, _registry, _subscriptionsManager,
                    ObjectIdMapper));
        }

        /// <inheritdoc />
        public IBusinessProcessDisplayItem CreateBusinessProcessDisplayItem(
            Tickets.Extensions.Model.BusinessProcesses.IBusinessProcessDisplayItem wrapperBusinessProcessDisplayItem)
        {
            // Plain display items and stored display items have separate methods and separate
            // wrapper classes; which wrapper a caller gets depends on which method is called.
            return Ensure(wrapperBusinessProcessDisplayItem, () =>
                new BusinessProcessDisplayItem(wrapperBusinessProcessDisplayItem, _registry, _subscriptionsManager,
                    ObjectIdMapper));
        }

        /// <inheritdoc />
        public IBusinessProcessDisplayItemStored CreateBusinessProcessDisplayItemStored(
            Tickets.Extensions.Model.BusinessProcesses.IBusinessProcessDisplayItemStored
                wrapperBusinessProcessDisplayItemStored)
        {
            // The stored variant is keyed by its own source object, so it does not share a key
            // with a plain display item built from a different object.
            return Ensure(wrapperBusinessProcessDisplayItemStored, () =>
                new BusinessProcessDisplayItemStored(wrapperBusinessProcessDisplayItemStored, _registry,
                    _subscriptionsManager, ObjectIdMapper));
        }

        /// <inheritdoc />
        public ICatalog CreateCatalog(
            Properties.Extensions.Model.StandardReferences.ICatalog wrapperCatalog)
        {
            // Catalogs from the standard-references model are keyed by the source catalog.
            return Ensure(wrapperCatalog, () =>
                new Catalog(wrapperCatalog, _registry, _subscriptionsManager, ObjectIdMapper));
        }

        /// <inheritdoc />
        public ICatalogSecurity CreateCatalogSecurity(
            Wrapper.Properties.Extensions.Model.Catalogization.Security.ICatalogSecurity wrapperCatalogSecurity)
        {
            // Catalog security comes from the Catalogization.Security model and gets its own
            // wrapper, separate from the catalog itself.
            return Ensure(wrapperCatalogSecurity, () =>
                new CatalogSecurity(wrapperCatalogSecurity, _registry, _subscriptionsManager, ObjectIdMapper));
        }

        /// <inheritdoc />
        public IClassificationTree CreateClassificationTree(Properties.Extensions.Model.StandardReferences.TreeView.ClassificationTree wrapperClassificationTree)
        {
            // Unlike the other methods, this takes the concrete ClassificationTree class rather
            // than an interface, so callers must hold that type or a subclass of it.
            return Ensure(wrapperClassificationTree, () =>
                new ClassificationTree(wrapperClassificationTree, _registry,
                                  _subscriptionsManager, ObjectIdMapper));
        }

        /// <inheritdoc />
        public IColorPropertyDefinition CreateColorPropertyDefinition(Properties.Extensions.Model.BaseProperties.ColorProperties.IColorPropertyDefinition wrapperColorPropertyDefinition)
        {
            // Color definitions follow the same keyed pattern as the binary and boolean
            // definitions.
            return Ensure(wrapperColorPropertyDefinition,
                     () => new ColorPropertyDefinition(wrapperColorPropertyDefinition, _registry,
                     _subscriptionsManager, ObjectIdMapper));
        }

        /// <inheritdoc />
        public IColorPropertyValue CreateColorPropertyValue(Properties.Extensions.Model.BaseProperties.ColorProperties.IColorPropertyValue wrapperColorPropertyValue)
        {
            // Color values are keyed by the source value, as with the other base property values.
            return Ensure(wrapperColorPropertyValue,
                     () => new ColorPropertyValue(wrapperColorPropertyValue, _registry, _subscriptionsManager,
                     ObjectIdMapper));
        }

        /// <inheritdoc />
        public IComparingConditionDefinition CreateComparingConditionDefinition(Properties.Extensions.Model.Search.IComparingConditionDefinition wrapperComparingConditionDefinition)
        {
            // The search-condition wrappers from here on all come from the Search model and are
            // each keyed by their own source object.
            return Ensure(wrapperComparingConditionDefinition,
                     () => new ComparingConditionDefinition(wrapperComparingConditionDefinition,
                          _registry, _subscriptionsManager, ObjectIdMapper));
        }

        /// <inheritdoc />
        public IComparingConditionDefinitionEnd CreateComparingConditionDefinitionEnd(Properties.Extensions.Model.Search.IComparingConditionDefinitionEnd wrapperComparingConditionDefinitionEnd)
        {
            // The definition end is wrapped separately from its comparing condition definition, so
            // both need their own Create call.
            return Ensure(wrapperComparingConditionDefinitionEnd,
                    () => new ComparingConditionDefinitionEnd(wrapperComparingConditionDefinitionEnd, _registry,
                        _subscriptionsManager, ObjectIdMapper));
        }

        /// <inheritdoc />
        public IComparingConditionForElement CreateComparingConditionForElement(Properties.Extensions.Model.Search.IComparingConditionForElement wrapperComparingConditionForElement)
        {
            // Comparing conditions exist in two forms, for an element and for a property value,
            // each with its own method and wrapper class.
            return Ensure(wrapperComparingConditionForElement,
                    () => new ComparingConditionForElement(wrapperComparingConditionForElement, _registry,
                                             _subscriptionsManager, ObjectIdMapper));
        }

        /// <inheritdoc />
        public IComparingConditionForPropValue CreateComparingConditionForPropValue(Properties.Extensions.Model.Search.IComparingConditionForPropValue wrapperComparingConditionForPropValue)
        {
            // This is the property-value form of the comparing condition; an element condition
            // goes through CreateComparingConditionForElement instead.
            return Ensure(wrapperComparingConditionForPropValue,
                     () => new ComparingConditionForPropValue(wrapperComparingConditionForPropValue, _registry,
                          _subscriptionsManager, ObjectIdMapper));
        }

        /// <inheritdoc />
        public ICompatibilityConditionForElement CreateCompatibilityConditionForElement(Properties.Extensions.Model.Search.ICompatibilityConditionForElement wrapperCompatibilityConditionForElement)
        {
            // Compatibility conditions mirror the comparing ones, with an element form here.
            return Ensure(wrapperCompatibilityConditionForElement,
                () => new CompatibilityConditionForElement(wrapperCompatibilityConditionForElement, _registry,
                  _subscriptionsManager, ObjectIdMapper));
        }

        /// <inheritdoc />
        public ICompatibilityConditionForPropValue CreateCompatibilityConditionForPropValue(Properties.Extensions.Model.Search.ICompatibilityConditionForPropValue wrapperCompatibilityConditionForPropValue)
        {
            // This is the property-value form of the compatibility condition, keyed by its source
            // object like every other Ensure-based method in this class.
            return Ensure(wrapperCompatibilityConditionForPropValue,
                    () => new CompatibilityConditionForPropValue(wrapperCompatibilityConditionForPropValue, _registry,
                      _subscriptionsManager, ObjectIdMapper));
        }
        
        #endregion
    }
}
