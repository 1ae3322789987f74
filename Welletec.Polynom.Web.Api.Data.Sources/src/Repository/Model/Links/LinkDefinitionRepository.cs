/*
 * Exposes link definitions, their groups and their comparing conditions as data models by reading
 * and changing objects in the session. Each public method runs its body through the base Run with
 * the caller's cancellation token. Inside, it fetches the session object by GUID, code, absolute
 * code or an identifier built with CreateApiIdentifier, and throws DataNotFoundException when the
 * lookup yields null. Every change is wrapped in Transaction(Session, ...), and the session object
 * is then turned into a model by a mapper class or a To... extension. Creation methods replace a
 * null or empty name with a default. A comparing condition has a Source and a Destination end, and
 * after mapping MapPropertyQualifiers fills in what each end's property qualifiers are.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Web.Api.Data.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Links;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Metadata;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Properties;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Search;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Models.Search;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Links;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Search;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Search.Definition;
using Microsoft.Extensions.Logging;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Links
{
    /// <summary>
    /// Репозиторий для работы с определением связи.
    /// </summary>
    public class LinkDefinitionRepository : Repository<ILink>, ILinkDefinitionRepository
    {
        #region Константы

        /// <summary>
        /// Имя по умолчанию для группы определения связей.
        /// </summary>
        private static readonly string DefaultLinkDefGroupName = "Новая группа";
        /// <summary>
        /// Имя по умолчанию для условия для сравнения.
        /// </summary>
        private static readonly string DefaultComparingConditionDefinitionName = "Новая условие";
        /// <summary>
        /// Имя, которым подписывается левая сторона. 
        /// </summary>
        private static readonly string DefaultSourceName = "Область слева";
        /// <summary>
        /// Имя, которым подписывается правая сторона. 
        /// </summary>
        private static readonly string DefaultDestinationName = "Область справа";

        #endregion

        /// <summary>
        /// Логгер для работы с определением связи.
        /// </summary>
        public ILogger<LinkDefinitionRepository> Logger { get; }

        /// <summary>
        /// The session goes to the base class and is reached afterwards through Session, which
        /// every lookup and transaction in this class uses.
        /// </summary>
        public LinkDefinitionRepository(ILogger<LinkDefinitionRepository> logger, Welletec.Polynom.Api.ISession session) : base(session)
        {
            Logger = logger;
        }

        /// <inheritdoc />
        public async Task<ILinkDefinition> GetByUidAsync(string uid, CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                // Guid.Parse throws for null or for text that is not a GUID, so a malformed uid
                // fails before any lookup is attempted.
                var linkDefinitionGuid = Guid.Parse(uid);
                var linkDefinition = Session.Objects.Get<Welletec.Polynom.Api.ILinkDefinition>(linkDefinitionGuid);

                if (linkDefinition is null)
                    throw Exceptions.DataNotFoundException.LinkDefinition();

                return LinkDefinitionMapper.ToLinkDefinition(linkDefinition);
            }, cancellationToken).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public async Task<ILinkDefinition> GetByCodeAsync(string code, CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                // Looks the definition up by its code rather than its GUID. A null result is
                // reported the same way as in GetByUidAsync.
                var linkDefinition = Session.Objects.GetByCode<Welletec.Polynom.Api.ILinkDefinition>(code);

                if (linkDefinition is null)
                    throw Exceptions.DataNotFoundException.LinkDefinition();

                return LinkDefinitionMapper.ToLinkDefinition(linkDefinition);
            }, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Формирует путь для группы определения связей.
        /// </summary>
        /// <param name="linkDefGroup">Группа определения связей.</param>
        /// <param name="linkDefCatalog">Каталог определения связей.</param>
        /// <returns>Список объектов результата работы метода <see cref="INamedObject"/>.</returns>
        private static List<INamedObject> GetPath(Welletec.Polynom.Api.ILinkDefGroup linkDefGroup, Welletec.Polynom.Api.ILinkDefCatalog linkDefCatalog)
        {
            // A group without a parent sits directly in the catalog, so its path is built from the
            // catalog alone. Otherwise it is built from the path the parent group reports. For
            // example, a group created with parent ObjectId 0 has no parent group and takes the
            // first branch.
            return linkDefGroup.ParentGroup is null
                ? PathMapper.Map(linkDefCatalog)
                : PathMapper.Map(linkDefGroup.ParentGroup.GetPath());
        }

        /// <inheritdoc />
        public async Task<IClassifiableObject> CreateLinkDefGroupAsync(string name, IIdentifiableObject parentLinkDefGroup, CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                // Both null and "" fall back to the default group name.
                if (string.IsNullOrEmpty(name))
                    name = DefaultLinkDefGroupName;

                Welletec.Polynom.Api.ILinkDefGroup linkDefGroup;

                // ObjectId 0 means there is no parent group, and the group is created at the top
                // level of the link definition catalog. Any other id is treated as an existing
                // group.
                if (parentLinkDefGroup.ObjectId == 0)
                {
                    // Transaction returns what the lambda returns, so the new group comes back out
                    // of the transaction here.
                    linkDefGroup = Transaction(Session, () => (Session.Objects.LinkDefCatalog.CreateLinkDefGroup(name)));
                }
                else
                {
                    // The identifier is always built with the LinkDefGroup type, whatever TypeId
                    // the caller supplied. Only ObjectId from the request is used.
                    var apiParentLinkDefGroup = Session.Objects.Get<Welletec.Polynom.Api.ILinkDefGroup>(
                        CreateApiIdentifier(parentLinkDefGroup.ObjectId, IdentifiableObjectType.LinkDefGroup));

                    if (apiParentLinkDefGroup == null)
                        throw Exceptions.DataNotFoundException.LinkDefGroup();

                    linkDefGroup = Transaction(Session, () => (apiParentLinkDefGroup.CreateLinkDefGroup(name)));
                }

                // Mapping happens after the transaction, so the group already exists in the
                // session. The cast to IHaveIcon throws InvalidCastException if the mapped object
                // does not implement that interface.
                var result = ClassifiableObjectMapper.ToClassifiableObject(linkDefGroup);
                ((IHaveIcon)result).IconCode = HaveIconMapper.GetIconCode(linkDefGroup);
                // The path is computed from the catalog the group was created in, using the rules
                // in GetPath.
                result.Path = GetPath(linkDefGroup, Session.Objects.LinkDefCatalog);

                return result;
            }, cancellationToken).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public async Task<ILinkDefinition> CreateLinkDefinitionAsync(
            string sourceName,
            string destinationName,
            IIdentifiableObject parentLinkDefGroup,
            CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                // Unlike CreateLinkDefGroupAsync, this uses the caller's TypeId and has no special
                // case for ObjectId 0. A parent that cannot be found is reported as a missing
                // group.
                var linkDefGroup = Session.Objects.Get<Welletec.Polynom.Api.ILinkDefGroup>(CreateApiIdentifier(parentLinkDefGroup.ObjectId, parentLinkDefGroup.TypeId));

                if (linkDefGroup is null)
                    throw Exceptions.DataNotFoundException.LinkDefGroup();

                // Each side's label falls back to its default on its own, so a caller may supply
                // one label and leave the other empty.
                if (string.IsNullOrEmpty(sourceName))
                    sourceName = DefaultSourceName;

                if (string.IsNullOrEmpty(destinationName))
                    destinationName = DefaultDestinationName;

                // The definition is created inside the parent group within a single transaction,
                // and only then mapped to the returned model.
                var linkDefinition = Transaction(Session, () => linkDefGroup.CreateLinkDefinition(sourceName, destinationName));

                return LinkDefinitionMapper.ToLinkDefinition(linkDefinition);
            }, cancellationToken).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public async Task DeleteLinkDefinitionAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            await Run(() =>
            {
                var linkDefinition = Session.Objects.Get<Welletec.Polynom.Api.ILinkDefinition>(CreateApiIdentifier(request.ObjectId, request.TypeId));

                if (linkDefinition is null)
                    throw Exceptions.DataNotFoundException.LinkDefinition();

                // The lookup and the not-found check happen outside the transaction, so nothing is
                // opened for an unknown id.
                Transaction(Session, () => { linkDefinition.Delete(); }, cancellationToken);
            }, cancellationToken).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public async Task<ILinkDefinition> GetByLinkDefinitionEndAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                // The request identifies one end of a link definition. The result is the whole
                // definition that end belongs to, reached through Definition.
                var linkDefinitionEnd = Session.Objects.Get<Welletec.Polynom.Api.ILinkDefinitionEnd>(CreateApiIdentifier(request.ObjectId, request.TypeId));

                if (linkDefinitionEnd is null)
                    throw Exceptions.DataNotFoundException.LinkDefinitionEnd();

                return LinkDefinitionMapper.ToLinkDefinition(linkDefinitionEnd.Definition);
            }, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Маппинг свойств-квалификаторов условия для сравнения.
        /// </summary>
        private void MapPropertyQualifiers(IComparingConditionDefinitionEnd comparingConditionDefinitionEnd)
        {
            // Fills in the mapped qualifiers in place. Each qualifier is fetched again from the
            // session to learn its concrete kind.
            foreach (var propertyQualifier in comparingConditionDefinitionEnd.PropertyQualifiers)
            {
                var apiPropertyQualifier = Session.Objects.Get<Welletec.Polynom.Api.IPropertyQualifier>(
                    CreateApiIdentifier(propertyQualifier.ObjectId, propertyQualifier.TypeId));

                // A property definition sets PropertyDefinition. Otherwise a concept property
                // source sets ConceptPropertySource. A qualifier that is neither, or that the
                // lookup does not find (null matches no pattern), is left as mapped.
                if (apiPropertyQualifier is Welletec.Polynom.Api.IPropertyDefinition apiPropertyDefinition)
                {
                    propertyQualifier.PropertyDefinition = PropertyDefinitionMapper.ToPropertyDefinition(apiPropertyDefinition);
                }
                else if (apiPropertyQualifier is Welletec.Polynom.Api.IConceptPropertySource apiConceptPropertySource)
                {
                    propertyQualifier.ConceptPropertySource = ConceptPropertySourceMapper.ToConceptPropertySource(apiConceptPropertySource);
                }

            }
        }

        /// <inheritdoc />
        public async Task<List<IComparingConditionDefinition>> GetComparingConditionDefinitionsAsync(
            IIdentifierRequest request,
            CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                var linkDefinition = Session.Objects.Get<Welletec.Polynom.Api.ILinkDefinition>(CreateApiIdentifier(request.ObjectId, request.TypeId));

                if (linkDefinition is null)
                    throw Exceptions.DataNotFoundException.LinkDefinition();

                // The list is filled in the order the session enumerates the definition's
                // conditions. It is empty if the definition has none.
                var result = new List<IComparingConditionDefinition>();

                foreach (var condition in linkDefinition.ComparingConditionDefinitions)
                {
                    // The extension mapping leaves qualifier kinds unresolved. Both ends are
                    // therefore passed through MapPropertyQualifiers before the condition is
                    // added.
                    var comparingConditionDefinition = condition.ToComparingConditionDefinition();
                    MapPropertyQualifiers(comparingConditionDefinition.Source);
                    MapPropertyQualifiers(comparingConditionDefinition.Destination);

                    result.Add(comparingConditionDefinition);
                }

                return result;
            }, cancellationToken).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public async Task<IComparingConditionDefinition> CreateComparingConditionDefinitionAsync(
            IIdentifiableObject linkDefinition,
            string name,
            CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                var apiLinkDefinition = Session.Objects.Get<Welletec.Polynom.Api.ILinkDefinition>(CreateApiIdentifier(linkDefinition.ObjectId, linkDefinition.TypeId));

                if (apiLinkDefinition is null)
                    throw Exceptions.DataNotFoundException.LinkDefinition();

                if (string.IsNullOrEmpty(name))
                    name = DefaultComparingConditionDefinitionName;

                // Starts as an empty model so the variable is definitely assigned before the
                // lambda captures it. The lambda overwrites it with the created condition.
                IComparingConditionDefinition mappedComparingConditionDefinition = new ComparingConditionDefinition();
                Transaction(Session, () =>
                {
                    var comparingConditionDefinition = apiLinkDefinition.CreateComparingConditionDefinition(name, null, true);
                    // The mapping is done inside the transaction, immediately after creation, and
                    // its result is carried out through the captured variable.
                    mappedComparingConditionDefinition = comparingConditionDefinition.ToComparingConditionDefinition();
                }, cancellationToken);

                return mappedComparingConditionDefinition;
            }, cancellationToken).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public async Task<IComparingConditionDefinition> EditComparingConditionDefinitionAsync(
            IIdentifiableObject comparingConditionDefinition,
            string name,
            string code,
            bool isMandatory,
            int operation,
            int options,
            CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                var apiComparingConditionDefinition = Session.Objects.Get<Welletec.Polynom.Api.IComparingConditionDefinition>(
                    CreateApiIdentifier(comparingConditionDefinition.ObjectId, comparingConditionDefinition.TypeId));

                if (apiComparingConditionDefinition is null)
                    throw Exceptions.DataNotFoundException.ComparingConditionDefinition();

                // All five values are written unconditionally. A null or empty name or code is
                // stored as given, with no default substitution as in the create methods.
                Transaction(Session, () =>
                {
                    apiComparingConditionDefinition.Name = name;
                    apiComparingConditionDefinition.Code = code;
                    apiComparingConditionDefinition.IsMandatory = isMandatory;
                    apiComparingConditionDefinition.Operation = operation;
                    apiComparingConditionDefinition.Options = options;
                }, cancellationToken);

                // The mapping happens after the transaction, so it reflects the new values.
                // MapPropertyQualifiers is not applied here, unlike in
                // GetComparingConditionDefinitionsAsync.
                return apiComparingConditionDefinition.ToComparingConditionDefinition();
            }, cancellationToken).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public async Task<ISearchPropertyQualifier> AddPropertyQualifierAsync(
            int comparingConditionDefinitionEndId,
            IIdentifiableObject propertyQualifierIdentifier,
            CancellationToken cancellationToken = default)
        {            
            return await Run(() =>
            {
                // The plain int id is always paired with the ComparingConditionDefinitionEnd type
                // when the identifier is built.
                var comparingConditionDefinitionEnd = Session.Objects.Get<Welletec.Polynom.Api.IComparingConditionDefinitionEnd>(
                    CreateApiIdentifier(comparingConditionDefinitionEndId, IdentifiableObjectType.ComparingConditionDefinitionEnd));

                if (comparingConditionDefinitionEnd is null)
                    throw Exceptions.DataNotFoundException.ComparingConditionDefinitionEnd();

                var propertyQualifier = Session.Objects.Get<Welletec.Polynom.Api.IPropertyQualifier>(
                    CreateApiIdentifier(propertyQualifierIdentifier.ObjectId, propertyQualifierIdentifier.TypeId));

                if (propertyQualifier is null)
                    throw Exceptions.DataNotFoundException.PropertyQualifier();

                // The session decides whether the qualifier may be added. A refusal becomes a
                // BadRequestException before any transaction is opened.
                if (!comparingConditionDefinitionEnd.CanAddPropertyQualifier(propertyQualifier))
                    throw Exceptions.BadRequestException.PropertyQualifierCannotBeAdded();

                Transaction(Session, () => { comparingConditionDefinitionEnd.AddPropertyQualifier(propertyQualifier); }, cancellationToken);

                // The returned model is built from the qualifier that was fetched, not re-read
                // from the end after the addition.
                var result = propertyQualifier.ToSearchPropertyQualifier();
                
                // These are two independent checks, unlike the else-if in MapPropertyQualifiers.
                // An object implementing both interfaces gets both fields set.
                if (propertyQualifier is Welletec.Polynom.Api.IPropertyDefinition apiPropertyDefinition)
                {
                    result.PropertyDefinition = PropertyDefinitionMapper.ToPropertyDefinition(apiPropertyDefinition);
                }

                if (propertyQualifier is Welletec.Polynom.Api.IConceptPropertySource apiConceptPropertySource)
                {
                    result.ConceptPropertySource = ConceptPropertySourceMapper.ToConceptPropertySource(apiConceptPropertySource);
                }

                return result;
            }, cancellationToken).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public async Task RemovePropertyQualifierAsync(
            int comparingConditionDefinitionEndId,
            IIdentifiableObject propertyQualifierIdentifier,
            CancellationToken cancellationToken = default)
        {
            await Run(() =>
            {
                var comparingConditionDefinitionEnd = Session.Objects.Get<Welletec.Polynom.Api.IComparingConditionDefinitionEnd>(
                    CreateApiIdentifier(comparingConditionDefinitionEndId, IdentifiableObjectType.ComparingConditionDefinitionEnd));

                if (comparingConditionDefinitionEnd is null)
                    throw Exceptions.DataNotFoundException.ComparingConditionDefinitionEnd();

                var propertyQualifier = Session.Objects.Get<Welletec.Polynom.Api.IPropertyQualifier>(
                    CreateApiIdentifier(propertyQualifierIdentifier.ObjectId, propertyQualifierIdentifier.TypeId));

                if (propertyQualifier is null)
                    throw Exceptions.DataNotFoundException.PropertyQualifier();

                // Matching uses both ObjectId and ObjectType, since an id alone may repeat across
                // types. SingleOrDefault throws InvalidOperationException if more than one
                // attached qualifier matches. A qualifier that exists but is not attached to this
                // end yields a BadRequestException.
                var existingPropertyQualifier = comparingConditionDefinitionEnd.PropertyQualifiers.SingleOrDefault(x =>
                    x.ObjectId == propertyQualifier.ObjectId && x.ObjectType == propertyQualifier.ObjectType);

                if (existingPropertyQualifier is null)
                    throw Exceptions.BadRequestException.PropertyQualifierCannotBeDeleted();

                // The object passed for removal is the one fetched from the session, not
                // existingPropertyQualifier from the end's own list.
                Transaction(Session, () => { comparingConditionDefinitionEnd.RemovePropertyQualifier(propertyQualifier); }, cancellationToken);
            }, cancellationToken).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public async Task<List<ICompareOperationMetadata>> GetCompareOperationsMetadataAsync(
            IIdentifierRequest request,
            CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                var comparingConditionDefinition = Session.Objects.Get<Welletec.Polynom.Api.IComparingConditionDefinition>(
                    CreateApiIdentifier(request.ObjectId, request.TypeId));
                
                if (comparingConditionDefinition is null)
                    throw Exceptions.DataNotFoundException.ComparingConditionDefinition();

                var result = new List<ICompareOperationMetadata>();
                
                // The operations come from the condition's metadata. Each one is mapped and then
                // given its own freshly built list of option metadata.
                foreach (var comparingOperation in comparingConditionDefinition.Metadata.CompareOperationsMetadata)
                {
                    var compareOperationMetadata = comparingOperation.ToCompareOperationMetadata();
                    
                    // A new list is assigned before filling, so the options are exactly those
                    // mapped in the loop below, and an operation with no options gets an empty
                    // list.
                    compareOperationMetadata.CompareOptionsMetadata = new List<ICompareOptionMetadata>();
                    foreach (var compareOptionMetadata in comparingOperation.CompareOptionsMetadata)
                    {
                        var mappedCompareOptionMetadata = compareOptionMetadata.ToCompareOptionMetadata();
                        compareOperationMetadata.CompareOptionsMetadata.Add(mappedCompareOptionMetadata);
                    }

                    result.Add(compareOperationMetadata);
                }

                return result;
            }, cancellationToken).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public async Task RemoveComparingConditionDefinitionAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            await Run(() =>
            {
                var comparingConditionDefinition = Session.Objects.Get<Welletec.Polynom.Api.IComparingConditionDefinition>(
                    CreateApiIdentifier(request.ObjectId, request.TypeId));

                if (comparingConditionDefinition is null)
                    throw Exceptions.DataNotFoundException.ComparingConditionDefinition();

                // Removal uses the same pattern as DeleteLinkDefinitionAsync: look up, check for
                // null, then delete inside a transaction that receives the cancellation token.
                Transaction(Session, () => { comparingConditionDefinition.Delete(); }, cancellationToken);
            }, cancellationToken).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public async Task<ILinkDefinition> GetByAbsoluteCodeAsync(IGetByAbsoluteCodeRequest request, CancellationToken cancellationToken)
        {
            return await Run(() =>
            {
                // The absolute code string is passed straight to the session lookup, without
                // parsing it into a GUID or building an identifier first.
                var linkDefinition = Session.Objects.Get<Welletec.Polynom.Api.ILinkDefinition>(request.AbsoluteCode);

                if (linkDefinition is null)
                    throw Exceptions.DataNotFoundException.LinkDefinition();

                return LinkDefinitionMapper.ToLinkDefinition(linkDefinition);
            }, cancellationToken).ConfigureAwait(false);
        }
    }
}
