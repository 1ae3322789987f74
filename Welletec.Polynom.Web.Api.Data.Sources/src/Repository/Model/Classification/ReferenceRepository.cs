/*
 * Reads and changes Polynom API references through the shared Session and maps each one to the web
 * IReference model with ReferenceMapper. Reads go through the Run wrapper or the base helpers
 * GetByIdentifierAsync and GetLocateableObjectAsync. Create, update and delete go through
 * TransactionAsync on the same Session. Single-object lookups throw DataNotFoundException instead
 * of returning null, while list reads fall back to an empty list. GetOwnerReferenceAsync builds a
 * classification tree from the root and climbs from the requested object to the nearest reference
 * above it.
 */
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Reference;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Sources.Common;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using ClassificationTreeNode = Welletec.Polynom.Web.Api.Data.Interfaces.Models.TreeView.IClassificationTreeNode;
using IReference = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Classification.IReference;
using ApiReference = Welletec.Polynom.Api.IReference;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Classification
{
    /// <inheritdoc cref="IReferenceRepository"/>
    public class ReferenceRepository : LocateableObjectRepository<IReference>, IReferenceRepository
    {
        /// <summary>
        /// Получает объект логгера.
        /// </summary>
        public ILogger<ReferenceRepository> Logger { get; }

        /// <summary>
        /// Инициализирует экземпляр <see cref="ReferenceRepository"/>.
        /// </summary>
        /// <param name="logger">Объект логгера.</param>
        /// <param name="session">Сессия.</param>
        public ReferenceRepository(ILogger<ReferenceRepository> logger, ISession session) : base(session)
        {
            Logger = logger;
        }

        /// <inheritdoc/>
        public override async Task<IReference> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
        {
            // The mapper is passed into the base helper, and a null result is turned into
            // DataNotFoundException.Reference().
            IReference reference = await GetByIdentifierAsync<ApiReference>(request, ReferenceMapper.ToReference, cancellationToken).ConfigureAwait(false);
            return reference ?? throw DataNotFoundException.Reference();
        }
        
        /// <inheritdoc/>
        public async Task<IReference> GetByUidAsync(IGetByUidRequest request, CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                // Guid.Parse throws on a null or non-GUID string, so a malformed id fails with
                // that exception rather than with DataNotFoundException.
                Guid uId = Guid.Parse(request.Id);
                ApiReference? source = Session.Objects.Get<ApiReference>(uId);
                // A missing object here throws a plain DataNotFoundException instead of the
                // Reference factory used by the other lookups.
                return source is null ? throw new DataNotFoundException() : ReferenceMapper.ToReference(source);
            }, cancellationToken).ConfigureAwait(false);
        }

        /// <inheritdoc/>
        public override async Task<IReference> GetByLocationAsync(string location, CancellationToken cancellationToken = default)
        {
            IReference reference = await GetLocateableObjectAsync<ApiReference>(location, ReferenceMapper.ToReference, cancellationToken).ConfigureAwait(false);
            return reference ?? throw DataNotFoundException.Reference();
        }

        /// <inheritdoc/>
        public async Task<List<IReference>> GetAllAsync(CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                IApiReadOnlyCollection<ApiReference>? references = Session.Objects.AllReferences; // Все справочники
                // A null AllReferences collection yields an empty list, so callers never receive
                // null.
                return references?.Select(apiReference => ReferenceMapper.ToReference(apiReference)).ToList() ?? [];
            }, cancellationToken).ConfigureAwait(false);
        }

        /// <inheritdoc/>
        public async Task<List<IClassifiableObject>> GetEntriesAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                ApiReference? apiReference = Session.Objects.Get<ApiReference>(request.ToApiIdentifier());
                if (apiReference is null) throw DataNotFoundException.Reference();

                IApiReadOnlyCollection<IReferenceEntry>? entries = apiReference.Entries; // Все классифицированные объекты и родительские записи справочника
                // A null Entries collection and an empty one both give an empty list; otherwise
                // every entry is mapped with ReferenceEntryMapper.
                return entries is null || entries.Count == 0 ? [] : entries.Select(i => ReferenceEntryMapper.ToClassifiableObject(i)).ToList();
            }, cancellationToken).ConfigureAwait(false);
        }
        
        /// <inheritdoc/>
        public async Task<int> CountAsync(CancellationToken cancellationToken = default)
        {
            // Counts straight from AllReferences without mapping any reference.
            return await Run(() => 
                Session.Objects.AllReferences.Count, cancellationToken).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Получает дерево классификации.
        /// </summary>
        /// <param name="options">Параметры дерева классификации.</param>
        private IClassificationTree GetClassificationTree(ClassificationTreeOptions options)
        {
            // Builds a new tree on every call; GetOwnerReferenceAsync hands this method to
            // TreePaginationHelper as its GetTree delegate.
            return Session.Objects.CreateClassificationTree(options);
        }

        /// <inheritdoc/>
        public async Task<IReference> GetOwnerReferenceAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            // Uses Task.Run directly instead of the Run wrapper, so the token only stops the work
            // if it is cancelled before the task starts.
            return await Task.Run(() =>
            {
                // The tree must hold both references and classifiable objects, because the upward
                // walk below needs the object's node and its reference ancestor.
                const ClassificationTreeOptions options = ClassificationTreeOptions.AddReferences_
                    | ClassificationTreeOptions.AddClassifiableObjects_
                    | ClassificationTreeOptions.DisableAccessCache;
                TreePaginationHelper<ClassificationTreeNode, ClassificationTreeOptions, ITreeNode>
                    helper = new TreePaginationHelper<ClassificationTreeNode, ClassificationTreeOptions, ITreeNode>();

                TreePaginationHelper<ClassificationTreeNode, ClassificationTreeOptions, ITreeNode>.GetTree getTree = GetClassificationTree;
                // EnsureTree is called with an empty string and the root, top-level and object
                // filters; the tree! below relies on it returning a tree.
                ITree? tree = helper.EnsureTree(string.Empty, TreeFilterOptions.Root | TreeFilterOptions.TopLevel_ | TreeFilterOptions.Object, options, getTree);

                // Fetching the object first makes an unknown id fail with
                // DataNotFoundException.ApiObject() before the tree is searched.
                IApiObject? parentObject = Session.Objects.Get(request.ToApiIdentifier());
                if (parentObject is null) throw DataNotFoundException.ApiObject();

                // First takes the first found node whose ObjectId equals the requested one and
                // throws InvalidOperationException if none matches. The climb starts at that
                // node's parent, so for an object under node N under reference R it visits N, then
                // R.
                ITreeNode result = tree!.FindNodeRecursive(parentObject).First(c => c.NodeObject.ObjectId == request.ObjectId).Parent;
                // The loop stops at the first ancestor whose NodeObject is an ApiReference, or
                // when a parent is null at the top of the tree.
                while (result is not null && result.NodeObject is not ApiReference)
                {
                    result = result!.Parent;
                }

                // The ?? throw turns a null cast result into DataNotFoundException.Reference()
                // before mapping.
                return ReferenceMapper.ToReference((result!.NodeObject as ApiReference) ?? throw DataNotFoundException.Reference());
            }, cancellationToken).ConfigureAwait(false);
        }

        /// <inheritdoc/>
        public async Task<IReference> CreateAsync(ICreateReferenceRequest request, CancellationToken cancellationToken = default)
        {
            // Only the name comes from the request; every other property is left as
            // CreateReference sets it, and the mapping happens inside the transaction.
            return await TransactionAsync(Session, () =>
            {
                string name = request.Name;
                ApiReference apiReference = Session.Objects.CreateReference(name);
                return ReferenceMapper.ToReference(apiReference);
            }, cancellationToken).ConfigureAwait(false);
        }
        
        /// <inheritdoc/>
        public async Task<IReference> UpdateAsync(IUpdateReferenceRequest request, CancellationToken cancellationToken = default)
        {
            return await TransactionAsync(Session, () =>
            {
                ApiReference? apiReference = Session.Objects.Get<ApiReference>(request.ToApiIdentifier());
                if (apiReference is null) throw DataNotFoundException.Reference();

                // Each optional field is written only when HasValue is true, so omitted fields
                // keep their stored values; the description is changed through its Value property.
                if (request.Name.HasValue) apiReference.Name = request.Name.Value;
                if (request.Description.HasValue) apiReference.Description.Value = request.Description.Value;
                if (request.IconCode.HasValue) apiReference.IconCode = request.IconCode.Value;

                // Mapping after the writes makes the returned model show the updated values.
                return ReferenceMapper.ToReference(apiReference);
            }, cancellationToken).ConfigureAwait(false);
        }

        /// <inheritdoc/>
        public async Task DeleteAsync(IDeleteRequest request, CancellationToken cancellationToken = default)
        {
            await TransactionAsync(Session, () =>
            {
                ApiReference? apiReference = Session.Objects.Get<ApiReference>(request.ToApiIdentifier());
                // A missing reference throws before Delete is called, so nothing is changed in
                // that case.
                if (apiReference is null) throw DataNotFoundException.Reference();

                apiReference.Delete();
            }, cancellationToken).ConfigureAwait(false);
        }
    }
}
