/*
 * Reads and changes viewpoints through the session and maps session objects to the web model with
 * ViewpointMapper. Reads run through Run, and writes run through TransactionAsync, both from the
 * base repository. Each method looks objects up by identifier and throws a DataNotFoundException
 * when a lookup returns null. The single-object getters throw instead of returning null. Link and
 * unlink make their changes in one transaction, then read back the element's whole viewpoint list
 * in a separate call.
 */
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Viewpoint;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Api.Data.Sources.Repository.Model;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using IViewpoint = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Classification.IViewpoint;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Classification
{
    /// <summary>
    /// Представляет репозиторий для работы с <see cref="IViewpoint"/>
    /// </summary>
    public class ViewpointRepository : LocateableObjectRepository<IViewpoint>, IViewpointRepository
	{
		private readonly ILogger<ViewpointRepository> _logger;
		public ViewpointRepository(ILogger<ViewpointRepository> logger, Polynom.Api.ISession session) : base(session)
		{
			_logger = logger;
		}

		public override async Task<IViewpoint?> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
		{
			// A null from the base lookup becomes an exception, so this method never returns null
			// despite its nullable type.
			IViewpoint? result = await GetByIdentifierAsync<Polynom.Api.IViewpoint>(request, source =>
				ViewpointMapper.ToViewpoint(source), cancellationToken);
			if (result == null)
			{
				throw DataNotFoundException.ViewpointGroup();
			}
			return result;
		}


		public async Task<IViewpoint?> GetByUidAsync(string uid, CancellationToken cancellationToken = default)
		{
			IViewpoint? result = await GetByUidAsync<Polynom.Api.IViewpoint>(uid, source => ViewpointMapper.ToViewpoint(source), cancellationToken);
			if (result == null)
			{
				throw DataNotFoundException.ViewpointGroup();
			}
			return result;
		}

		public override async Task<IViewpoint?> GetByLocationAsync(string location, CancellationToken cancellationToken = default)
		{
			IViewpoint? result = await GetLocateableObjectAsync<Polynom.Api.IViewpoint>(location, source => ViewpointMapper.ToViewpoint(source), cancellationToken);
			if (result == null)
			{
				throw DataNotFoundException.ViewpointGroup();
			}
			return result;
		}

		public async Task<List<IViewpoint>?> GetByGroupAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
		{
			return await Run(() =>
			{
				var group = Session.Objects.Get<IViewpointGroup>(request.ToApiIdentifier());
				if (group is null)
				{
					throw DataNotFoundException.ViewpointGroup();
				}
				// A group whose viewpoint collection is null or empty gives an empty list, never
				// null.
				if (group.Viewpoints is null || group.Viewpoints.Count == 0)
				{
					return [];
				}
				var resultCollection = new List<IViewpoint>();
				foreach (var source in group.Viewpoints)
				{
					var result = ViewpointMapper.ToViewpoint(source);
					resultCollection.Add(result);
				}
				return resultCollection;
			}, cancellationToken);
		}

		public async Task<List<IViewpoint>?> GetByElementAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
		{
			return await Run(() =>
			{
				var element = Session.Objects.Get<IElement>(request.ToApiIdentifier());
				if (element is null)
				{
					throw DataNotFoundException.Element();
				}
				if (element.Viewpoints is null || element.Viewpoints.Count == 0)
				{
					return [];
				}
				var resultCollection = new List<IViewpoint>();
				foreach (var source in element.Viewpoints)
				{
					var result = ViewpointMapper.ToViewpoint(source);
					resultCollection.Add(result);
				}
				return resultCollection;
			}, cancellationToken);
		}

		public async Task<List<IClassificationObject>?> GetUsages(IIdentifierRequest request, CancellationToken cancellationToken = default)
		{
			return await Run(() =>
			{
				var viewpoint = Session.Objects.Get<Polynom.Api.IViewpoint>(request.ToApiIdentifier());
				if (viewpoint is null)
				{
					throw DataNotFoundException.Viewpoint();
				}
				// A viewpoint with no elements returns an empty list before the user's options are
				// read.
				if (viewpoint.Elements is null || viewpoint.Elements.Count == 0)
				{
					return [];
				}
				// The current user's option is read once for the whole loop. When it is set,
				// Forbidden elements are skipped: three elements with one Forbidden give a list of
				// two.
				var viewApplicableOnly = Session.SecurityManager.CurrentUser.Options.ViewApplicableOnly;
				var resultCollection = new List<IClassificationObject>();
				foreach (var element in viewpoint.Elements)
				{
					if (viewApplicableOnly && element.Applicability == Applicability.Forbidden)
					{
						continue;
					}
					var result = ClassificationObjectMapper.ToClassificationObject(element);
					resultCollection.Add(result);
				}
				return resultCollection;
			}, cancellationToken);
		}

		public async Task<IViewpoint?> CreateAsync(ICreateViewpointRequest request, CancellationToken cancellationToken = default)
		{
			return await TransactionAsync(Session, () =>
			{
				var group = Session.Objects.Get<IViewpointGroup>(request.ParentGroup.ToApiIdentifier());
				if (group == null)
				{
					throw DataNotFoundException.ViewpointGroup();
				}
				// The new viewpoint is read back through GetByIdAsync, so the result goes through
				// the same mapping and not-found check as a normal fetch.
				var viewpoint = group.CreateViewpoint(request.Name);
				return GetByIdAsync(viewpoint.ToGetByIdRequest(), cancellationToken);
			}, cancellationToken);
		}

		public async Task<IViewpoint?> UpdateAsync(IUpdateViewpointRequest request, CancellationToken cancellationToken)
		{
			return await TransactionAsync(Session, () =>
			{
				var viewpoint = Session.Objects.Get<Polynom.Api.IViewpoint>(request.ToApiIdentifier());
				if (viewpoint is null)
				{
					throw DataNotFoundException.Document();
				}
				// Only a Name that carries a value is written; a request without a Name leaves the
				// viewpoint unchanged and just maps it.
				if (request.Name.HasValue)
				{
					viewpoint.Name = request.Name.Value;
				}
				return ViewpointMapper.ToViewpoint(viewpoint);
			}, cancellationToken);
		}

		/// <summary>
		/// Shared by single and batch deletion, it runs inside the caller's transaction and throws
		/// on an unknown identifier.
		/// </summary>
		private void Delete(Interfaces.Models.Base.IIdentifiableObject identifier)
		{
			var viewpoint = Session.Objects.Get<Polynom.Api.IViewpoint>(identifier.ToApiIdentifier());
			if (viewpoint is null)
			{
				throw DataNotFoundException.Viewpoint();
			}
			viewpoint.Delete();
		}

		public async Task DeleteAsync(IDeleteRequest request, CancellationToken cancellationToken)
		{
			await TransactionAsync(Session, () => Delete(request), cancellationToken);
		}

		public async Task DeleteManyAsync(IDeleteManyRequest request, CancellationToken cancellationToken)
		{
			// All deletions run in one transaction; the first unknown identifier throws and leaves
			// the rest of the loop unprocessed.
			await TransactionAsync(Session, () =>
			{
				foreach (var identifier in request.Identifiers)
				{
					Delete(identifier);
				}
			}, cancellationToken);
		}

		public async Task<List<IViewpoint>?> LinkViewpointsToElementAsync(ILinkViewpointsToElementRequest request, CancellationToken cancellationToken)
		{
			await TransactionAsync(Session, () =>
			{
				var element = Session.Objects.Get<IElement>(request.Element.ToApiIdentifier());
				if (element is null)
				{
					throw DataNotFoundException.Element();
				}
				// Viewpoints are resolved and linked in request order, and the first unknown one
				// throws and ends the loop.
				foreach (var viewpointIdentifier in request.Viewpoints)
				{
					var viewpoint = Session.Objects.Get<Polynom.Api.IViewpoint>(viewpointIdentifier.ToApiIdentifier());
					if (viewpoint is null)
					{
						throw DataNotFoundException.Viewpoint();
					}
					element.LinkViewpoint(viewpoint);
				}
			}, cancellationToken);
			// Runs after the transaction finishes and returns every viewpoint now linked to the
			// element, not only those in the request.
			return await GetByElementAsync(Requests.Base.IdentifierRequest.Create(request.Element), cancellationToken);
		}

		public async Task<List<IViewpoint>?> UnlinkViewpointsFromElementAsync(IUnlinkViewpointsFromElementRequest request, CancellationToken cancellationToken)
		{
			await TransactionAsync(Session, () =>
			{
				var element = Session.Objects.Get<IElement>(request.Element.ToApiIdentifier());
				if (element is null)
				{
					throw DataNotFoundException.Element();
				}
				// Viewpoints are resolved and unlinked in request order; an unknown identifier
				// throws before the later entries are reached.
				foreach (var viewpointIdentifier in request.Viewpoints)
				{
					var viewpoint = Session.Objects.Get<Polynom.Api.IViewpoint>(viewpointIdentifier.ToApiIdentifier());
					if (viewpoint is null)
					{
						throw DataNotFoundException.Viewpoint();
					}
					element.UnlinkViewpoint(viewpoint);
				}
			}, cancellationToken);
			// The result is re-read after the transaction, so it lists the viewpoints that remain
			// linked to the element.
			return await GetByElementAsync(Requests.Base.IdentifierRequest.Create(request.Element), cancellationToken);
		}
	}
}
