using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Links;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Search;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Search.Definition;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Links
{
	using Api = Welletec.Polynom.Wrapper.FullMdm.Interfaces;

	public class LinkDefinitionDataService(ILogger<LinkDefinitionDataService> logger, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISession session) : BaseDataService<ILinkDefinition>(session), ILinkDefinitionDataService
	{
		// Default name for new link definition scheme groups
		private static readonly string DefaultLinkDefGroupName = "Новая группа";

		// Default name for new comparing condition definitions
		private static readonly string DefaultComparingConditionDefinitionName = "Новая условие";

		// Default name for source side link definition scheme
		private static readonly string DefaultSourceName = "Область слева";

		// Default name for destination side link definition scheme
		private static readonly string DefaultDestinationName = "Область справа";

		public ILogger<LinkDefinitionDataService> Logger { get; } = logger;

		public override async Task<ILinkDefinition> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
		{
			var linkDefinition = await GetByIdentifierAsync<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinition>(request,
				LinkDefinitionMapper.ToLinkDefinition,
				cancellationToken);

			return linkDefinition ?? throw DataNotFoundException.LinkDefinition();
		}

		/// <summary>
		/// Gets link definition with specified identifier asynchronously.
		/// </summary>
		/// <param name="uid">Link definition identifier.</param>
		/// <param name="cancellationToken">Cancellation token.</param>
		/// <returns>Task with <see cref="ILinkDefinition" /> as result.</returns>
		/// <exception cref="DataNotFoundException"></exception>
		public async Task<ILinkDefinition> GetByUidAsync(string uid, CancellationToken cancellationToken = default)
		{
			// The method does no asynchronous work; the awaited completed task only satisfies the
			// async signature.
			await Task.CompletedTask;

			// Guid.Parse throws FormatException for a malformed uid, before any lookup is
			// attempted.
			Guid guid = Guid.Parse(uid);

			var apiLinkDefinition = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinition>(guid);
			if (apiLinkDefinition == null)
			{
				throw DataNotFoundException.LinkDefinition();
			}

			return apiLinkDefinition.ToLinkDefinition();
		}

		/// <summary>
		/// Gets link definition with specified code asynchronously.
		/// </summary>
		/// <param name="code">Link definition code.</param>
		/// <param name="cancellationToken">Cancellation token.</param>
		/// <returns>Task with <see cref="ILinkDefinition" /> as result.</returns>
		/// <exception cref="DataNotFoundException"></exception>
		public async Task<ILinkDefinition> GetByCodeAsync(string code, CancellationToken cancellationToken = default)
		{
			await Task.CompletedTask;

			var apiLinkDefinition = Session.Objects.GetByCode<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinition>(code);
			if (apiLinkDefinition == null)
			{
				throw DataNotFoundException.LinkDefinition();
			}

			return apiLinkDefinition.ToLinkDefinition();
		}

		/// <summary>
		/// The path is the root catalog when the group has no parent group, otherwise the parent
		/// group's path.
		/// </summary>
		private static List<INamedObject> GetPath(Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefGroup apiLinkDefGroup, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefCatalog apiLinkDefCatalog)
		{
			var resultList = apiLinkDefGroup.ParentGroup == null
				? apiLinkDefCatalog.Map()
				: PathMapper.Map(apiLinkDefGroup.ParentGroup.GetPath());

			return resultList;
		}

		/// <summary>
		/// Creates link definition group asynchronously.
		/// </summary>
		/// <param name="name">Link definition group name.</param>
		/// <param name="parentLinkDefGroup">Parent link definition group.</param>
		/// <param name="cancellationToken">Cancellation token.</param>
		/// <returns>Task with <see cref="IClassifiableObject" /> as result.</returns>
		public async Task<IClassifiableObject> CreateLinkDefGroupAsync(string name, IIdentifiableObject parentLinkDefGroup, CancellationToken cancellationToken = default)
		{
			await Task.CompletedTask;

			// Null or empty names get the default group name; whitespace-only names are kept.
			if (string.IsNullOrEmpty(name))
			{
				name = DefaultLinkDefGroupName;
			}

			Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefGroup createdGroup;

			// when parentLinkDefGroup is Root Link Definition Catalog
			if (parentLinkDefGroup.ObjectId == 0)
			{
				// Creation runs inside a session transaction so the new group is committed before
				// it is mapped.
				createdGroup = DataService.Transaction(Session, () => Session.Objects.LinkDefCatalog.CreateLinkDefGroup(name));
			}
			else
			{
				// The identifier is always built with the LinkDefGroup type, whatever TypeId the
				// caller passed.
				var apiParentLinkDefGroup = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefGroup>(parentLinkDefGroup.ObjectId.CreateApiIdentifier(IdentifiableObjectType.LinkDefGroup));
				if (apiParentLinkDefGroup == null)
				{
					throw DataNotFoundException.LinkDefGroup();
				}

				createdGroup = DataService.Transaction(Session, () => apiParentLinkDefGroup.CreateLinkDefGroup(name));
			}

			var createdLinkDefGroup = createdGroup.ToClassifiableObject();
			createdLinkDefGroup.IconCode = createdGroup.GetIconCode();

			// The path is built after creation, when the new group's parent is known.
			createdLinkDefGroup.Path = GetPath(createdGroup, Session.Objects.LinkDefCatalog);

			return createdLinkDefGroup;
		}

		/// <summary>
		/// Creates link definition asynchronously.
		/// </summary>
		/// <param name="sourceName">Link definition source name.</param>
		/// <param name="destinationName">Link definition destination name.</param>
		/// <param name="parentLinkDefGroup">Parent link definition group.</param>
		/// <param name="cancellationToken">Cancellation token.</param>
		/// <returns>Task with <see cref="ILinkDefinition" /> as result.</returns>
		/// <exception cref="DataNotFoundException"></exception>
		public async Task<ILinkDefinition> CreateLinkDefinitionAsync(string sourceName, string destinationName, IIdentifiableObject parentLinkDefGroup, CancellationToken cancellationToken = default)
		{
			await Task.CompletedTask;

			// The parent group is resolved before the names are defaulted, so a missing group
			// fails without touching the session.
			var apiLinkDefGroup = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefGroup>(parentLinkDefGroup.ObjectId.CreateApiIdentifier(parentLinkDefGroup.TypeId));
			if (apiLinkDefGroup == null)
			{
				throw DataNotFoundException.LinkDefGroup();
			}

			// Empty or null names fall back to the default side names; whitespace-only names are
			// kept as given.
			if (string.IsNullOrEmpty(sourceName))
			{
				sourceName = DefaultSourceName;
			}

			if (string.IsNullOrEmpty(destinationName))
			{
				destinationName = DefaultDestinationName;
			}

			var createdLinkDefinition = DataService.Transaction(Session, () =>
				apiLinkDefGroup.CreateLinkDefinition(sourceName, destinationName));

			return createdLinkDefinition.ToLinkDefinition();
		}

		/// <summary>
		/// Deletes link definition with specified identifier asynchronously.
		/// </summary>
		/// <param name="request">Provides request data to delete link definition.</param>
		/// <param name="cancellationToken">Cancellation token.</param>
		/// <exception cref="DataNotFoundException"></exception>
		public async Task DeleteLinkDefinitionAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
		{
			await Task.CompletedTask;

			var apiLinkDefinition = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinition>(request.ObjectId.CreateApiIdentifier(request.TypeId));
			if (apiLinkDefinition == null)
			{
				throw DataNotFoundException.LinkDefinition();
			}

			// Deletion runs as a background transaction with the caller's cancellation token.
			DataService.BackgroundTransaction(Session, apiLinkDefinition.Delete, cancellationToken);
		}

		/// <summary>
		/// Gets link definition with specified link definition end asynchronously.
		/// </summary>
		/// <param name="request">Provides request data to get link definition.</param>
		/// <param name="cancellationToken">Cancellation token.</param>
		/// <returns>Task with <see cref="ILinkDefinition" /> as result.</returns>
		/// <exception cref="DataNotFoundException"></exception>
		public async Task<ILinkDefinition> GetByLinkDefinitionEndAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
		{
			await Task.CompletedTask;

			var linkDefinitionEnd = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinitionEnd>(request.ObjectId.CreateApiIdentifier(request.TypeId));
			if (linkDefinitionEnd == null)
			{
				throw DataNotFoundException.LinkDefinitionEnd();
			}

			return linkDefinitionEnd.Definition.ToLinkDefinition();
		}

		/// <summary>
		/// Checks the property owner is in the link definition end scope asynchronously.
		/// </summary>
		/// <param name="request">Provides request data to check is element in scope.</param>
		/// <param name="cancellationToken">Cancellation token.</param>
		/// <returns>Task with <see cref="bool" /> as result.</returns>
		/// <exception cref="DataNotFoundException"></exception>
		public async Task<bool> CheckElementExistInScopeAsync(ICheckElementExistInScopeRequest request, CancellationToken cancellationToken = default)
		{
			await Task.CompletedTask;

			// Receiving the corresponding object from the database
			var apiLinkDefinitionEnd = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinitionEnd>(request.LinkDefinitionEnd.ObjectId.CreateApiIdentifier(request.LinkDefinitionEnd.TypeId));
			if (apiLinkDefinitionEnd == null)
			{
				throw DataNotFoundException.LinkDefinitionEnd();
			}

			// Receiving the corresponding object from the database
			var apiPropertyOwner = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyOwner>(request.PropertyOwner.ObjectId.CreateApiIdentifier(request.PropertyOwner.TypeId));
			if (apiPropertyOwner == null)
			{
				throw DataNotFoundException.PropertyOwner();
			}

			// getting object from other side definition
			var otherEnd = apiLinkDefinitionEnd.OtherEnd;

			// If the element is a group, the element is checked to belong to at least one of the scope
			if (apiPropertyOwner is Welletec.Polynom.Wrapper.FullMdm.Interfaces.IGroup apiGroup)
			{
				return IsGroupInScope(apiGroup, otherEnd);
			}

			// If the element is not a group, it is checked that the element belongs to the catalog scope
			return otherEnd.FinalScope.Contains(apiPropertyOwner);
		}

		/// <summary>
		/// A group counts as in scope when any scope matches: a catalog that directly contains it,
		/// a group that is the group itself or one of its ancestors, or a concept appointed to the
		/// group or to its catalog. Returns false when the other end has no scopes.
		/// </summary>
		private static bool IsGroupInScope(Welletec.Polynom.Wrapper.FullMdm.Interfaces.IGroup apiGroup, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinitionEnd apiOtherEnd)
		{
			foreach (var scope in apiOtherEnd.Scopes)
			{
				// if it is a catalog
				if (scope is Welletec.Polynom.Wrapper.FullMdm.Interfaces.ICatalog scopeAsCatalog)
				{
					// if it is a catalog of a group
					if (apiGroup.ParentCatalog == scopeAsCatalog)
					{
						return true;
					}

					// A catalog scope that does not match cannot also be a group or concept, so
					// the remaining checks are skipped.
					continue;
				}

				// if it is a group
				if (scope is Welletec.Polynom.Wrapper.FullMdm.Interfaces.IGroup scopeAsGroup)
				{
					// check that the group is present in the parent links
					if (IsSameGroupOrAncestor(apiGroup, scopeAsGroup))
					{
						return true;
					}

					continue;
				}

				// if it is a concept and the group is in the scope of the concept appointer
				if (scope is Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConcept scopeAsConcept && IsGroupAppointedByConcept(apiGroup, scopeAsConcept))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Walks from the group up through ParentGroup until null, so a scope group covers itself
		/// and all of its descendants. Returns true on the first match.
		/// </summary>
		private static bool IsSameGroupOrAncestor(Welletec.Polynom.Wrapper.FullMdm.Interfaces.IGroup apiGroup, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IGroup apiScopeGroup)
		{
			// if group is in parent groups
			for (var currentLinkDefGroup = apiGroup;
				 currentLinkDefGroup != null;
				 currentLinkDefGroup = currentLinkDefGroup.ParentGroup)
			{
				// if this is a group
				if (currentLinkDefGroup == apiScopeGroup)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// A concept appointed to an ancestor group does not match here; only the group itself or
		/// its catalog counts.
		/// </summary>
		private static bool IsGroupAppointedByConcept(Welletec.Polynom.Wrapper.FullMdm.Interfaces.IGroup apiGroup, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConcept apiConcept)
		{
			// if the concept is appointed to the group or catalog
			foreach (var conceptAppointer in apiConcept.Appointers)
			{
				if (conceptAppointer is Welletec.Polynom.Wrapper.FullMdm.Interfaces.IGroup group && apiGroup == group)
				{
					return true;
				}

				if (conceptAppointer is Welletec.Polynom.Wrapper.FullMdm.Interfaces.ICatalog catalog && apiGroup.ParentCatalog == catalog)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Gets link definition path asynchronously.
		/// </summary>
		/// <param name="request">Provides request data to get link definition path asynchronously.</param>
		/// <param name="cancellationToken">Cancellation token.</param>
		/// <returns>Task with <see cref="List{INamedObject}" /> as result.</returns>
		/// <exception cref="DataNotFoundException"></exception>
		public async Task<List<INamedObject>> GetLinkDefinitionPathAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
		{
			await Task.CompletedTask;

			// A link definition end identifier is resolved to its owning definition's group path;
			// any other type is treated as a link definition identifier.
			if (request.TypeId == IdentifiableObjectType.LinkDefinitionEnd)
			{
				var linkDefinitionEnd = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinitionEnd>(request.ToApiIdentifier());
				if (linkDefinitionEnd == null)
				{
					throw DataNotFoundException.LinkDefinitionEnd();
				}

				return PathMapper.Map(linkDefinitionEnd.Definition.OwnerGroup.GetPath());
			}

			var linkDefinition = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinition>(request.ToApiIdentifier());
			if (linkDefinition == null)
			{
				throw DataNotFoundException.LinkDefinition();
			}

			return PathMapper.Map(linkDefinition.OwnerGroup.GetPath());
		}

		/// <summary>
		/// Fills in the detailed model of each qualifier in place. A qualifier that resolves to
		/// neither a property definition nor a concept property source, or does not resolve at all,
		/// is left unchanged.
		/// </summary>
		private void MapPropertyQualifiers(IComparingConditionDefinitionEnd comparingConditionDefinitionEnd)
		{
			foreach (var propertyQualifier in comparingConditionDefinitionEnd.PropertyQualifiers)
			{
				var apiPropertyQualifier = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyQualifier>(
					propertyQualifier.ObjectId.CreateApiIdentifier(propertyQualifier.TypeId));

				// Mapping Api objects to WebClient
				switch (apiPropertyQualifier)
				{
					case Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyDefinition apiPropertyDefinition:
						propertyQualifier.PropertyDefinition = apiPropertyDefinition.ToPropertyDefinition();
						break;
					case Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConceptPropertySource apiConceptPropertySource:
						propertyQualifier.ConceptPropertySource = apiConceptPropertySource.ToConceptPropertySource();
						break;
				}
			}
		}

		/// <summary>
		/// Gets comparing condition definitions with attributes asynchronously.
		/// </summary>
		/// <param name="request">Provides request data to get comparing condition definitions with attributes.</param>
		/// <param name="cancellationToken">Cancellation token.</param>
		/// <returns>Task with <see cref="List{IComparingConditionDefinition}" /> as result.</returns>
		/// <exception cref="DataNotFoundException"></exception>
		public async Task<List<IComparingConditionDefinition>> GetComparingConditionDefinitionsAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
		{
			await Task.CompletedTask;

			var linkDefinition = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinition>(request.ToApiIdentifier());
			if (linkDefinition == null)
			{
				throw DataNotFoundException.LinkDefinition();
			}

			var result = new List<IComparingConditionDefinition>();

			foreach (var apiComparingConditionDefinition in linkDefinition.ComparingConditionDefinitions)
			{
				var mappedComparingConditionDefinition = apiComparingConditionDefinition.ToComparingConditionDefinition();
				// Both ends are enriched, because the plain mapping carries only the qualifier
				// identifiers.
				MapPropertyQualifiers(mappedComparingConditionDefinition.Source);
				MapPropertyQualifiers(mappedComparingConditionDefinition.Destination);

				result.Add(mappedComparingConditionDefinition);
			}

			return result;
		}

		/// <summary>
		/// Gets comparing condition definitions of the link definition with specified code asynchronously.
		/// </summary>
		/// <param name="code">Link definition code.</param>
		/// <param name="cancellationToken">Cancellation token.</param>
		/// <returns>Task with <see cref="List{T}" /> as result.</returns>
		/// <exception cref="DataNotFoundException"></exception>
		public async Task<List<INamedObject>> GetCompabilityConditionsByCodeAsync(string code, CancellationToken cancellationToken = default)
		{
			await Task.CompletedTask;

			var linkDefinition = Session.Objects.GetByCode<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinition>(code);
			if (linkDefinition == null)
			{
				throw DataNotFoundException.LinkDefinition();
			}

			var result = new List<INamedObject>();

			// Only names and identifiers are returned here, without qualifier details.
			foreach (var apiComparingConditionDefinition in linkDefinition.ComparingConditionDefinitions)
			{
				var mappedComparingConditionDefinition = apiComparingConditionDefinition.ToNamedObject();

				result.Add(mappedComparingConditionDefinition);
			}

			return result;
		}

		/// <summary>
		/// Creates comparing condition definition asynchronously.
		/// </summary>
		/// <param name="linkDefinition">Identifier for link definition.</param>
		/// <param name="name">Comparing condition definition name.</param>
		/// <param name="cancellationToken">Cancellation token.</param>
		/// <returns>Task with <see cref="IComparingConditionDefinition" /> as result.</returns>
		public async Task<IComparingConditionDefinition> CreateComparingConditionDefinitionAsync(IIdentifiableObject linkDefinition, string name, CancellationToken cancellationToken = default)
		{
			await Task.CompletedTask;

			var apiLinkDefinition = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinition>(linkDefinition.ObjectId.CreateApiIdentifier(linkDefinition.TypeId));
			if (apiLinkDefinition == null)
			{
				throw DataNotFoundException.LinkDefinition();
			}

			// A null or empty name gets the default condition name.
			if (string.IsNullOrEmpty(name))
			{
				name = DefaultComparingConditionDefinitionName;
			}

			// The mapped result starts as an empty model and is replaced inside the transaction
			// delegate.
			IComparingConditionDefinition mappedComparingConditionDefinition = new Client.Models.ComparingConditionDefinition();

			DataService.BackgroundTransaction(Session, () =>
			{
				var result = apiLinkDefinition.CreateComparingConditionDefinition(name);
				mappedComparingConditionDefinition = result.ToComparingConditionDefinition();
			}, cancellationToken);

			return mappedComparingConditionDefinition;
		}

		/// <summary>
		/// Edits comparing condition definition asynchronously.
		/// </summary>
		/// <param name="comparingConditionDefinition">Comparing condition definition.</param>
		/// <param name="name">Comparing condition definition name.</param>
		/// <param name="code">Comparing condition definition code.</param>
		/// <param name="isMandatory">comparing condition definition must be used.</param>
		/// <param name="operation">comparing condition definition operation.</param>
		/// <param name="options">comparing condition definition options.</param>
		/// <param name="cancellationToken">Cancellation token.</param>
		/// <returns>Task with <see cref="IComparingConditionDefinition" /> as result.</returns>
		/// <exception cref="DataNotFoundException"></exception>
		public async Task<IComparingConditionDefinition> EditComparingConditionDefinitionAsync(IIdentifiableObject comparingConditionDefinition, string name, string code, bool isMandatory, int operation, int options, CancellationToken cancellationToken = default)
		{
			await Task.CompletedTask;

			var apiComparingConditionDefinition =
				Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IComparingConditionDefinition>(comparingConditionDefinition.ObjectId.CreateApiIdentifier(comparingConditionDefinition.TypeId));
			if (apiComparingConditionDefinition == null)
			{
				throw DataNotFoundException.ComparingConditionDefinition();
			}

			// All five fields are written in one transaction, so either all of them change or none
			// do. Values are assigned as given, with no validation here.
			DataService.BackgroundTransaction(Session, () =>
			{
				apiComparingConditionDefinition.Name = name;
				apiComparingConditionDefinition.Code = code;
				apiComparingConditionDefinition.IsMandatory = isMandatory;
				apiComparingConditionDefinition.Operation = operation;
				apiComparingConditionDefinition.Options = options;
			}, cancellationToken);

			// The returned model is read from the session object after the transaction.
			return apiComparingConditionDefinition.ToComparingConditionDefinition();
		}

		/// <summary>
		/// Adds attribute asynchronously.
		/// </summary>
		/// <param name="comparingConditionDefinitionEndId">Source or Destination endpoint identifier.</param>
		/// <param name="propertyQualifierIdentifier">Attribute identifier.</param>
		/// <param name="cancellationToken">Cancellation token.</param>
		/// <returns>Task with <see cref="ISearchPropertyQualifier" /> as result.</returns>
		/// <exception cref="DataNotFoundException"></exception>
		/// <exception cref="BadRequestException"></exception>
		public async Task<ISearchPropertyQualifier> AddPropertyQualifierAsync(int comparingConditionDefinitionEndId, IIdentifiableObject propertyQualifierIdentifier, CancellationToken cancellationToken = default)
		{
			await Task.CompletedTask;

			// Receiving the corresponding object from the database
			var apiComparingConditionDefinitionEnd = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IComparingConditionDefinitionEnd>(
				comparingConditionDefinitionEndId.CreateApiIdentifier(IdentifiableObjectType.ComparingConditionDefinitionEnd)
			);
			if (apiComparingConditionDefinitionEnd == null)
			{
				throw DataNotFoundException.ComparingConditionDefinitionEnd();
			}

			// Receiving the corresponding object from the database
			var apiPropertyQualifier = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyQualifier>(
				propertyQualifierIdentifier.ObjectId.CreateApiIdentifier(propertyQualifierIdentifier.TypeId)
			);
			if (apiPropertyQualifier == null)
			{
				throw DataNotFoundException.PropertyQualifier();
			}

			// The end decides whether the qualifier may be attached; a refusal becomes a bad
			// request before anything is written.
			if (!apiComparingConditionDefinitionEnd.CanAddPropertyQualifier(apiPropertyQualifier))
			{
				throw BadRequestException.PropertyQualifierCannotBeAdded();
			}

			DataService.BackgroundTransaction(Session, () => { apiComparingConditionDefinitionEnd.AddPropertyQualifier(apiPropertyQualifier); }, cancellationToken);

			var mappedPropertyQualifier = apiPropertyQualifier.ToSearchPropertyQualifier();

			// attribute is property definition
			if (apiPropertyQualifier is Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyDefinition apiPropertyDefinition)
			{
				// mapping property qualifier to web client
				mappedPropertyQualifier.PropertyDefinition = apiPropertyDefinition.ToPropertyDefinition();
			}

			// attribute is concept property
			if (apiPropertyQualifier is Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConceptPropertySource apiConceptPropertySource)
			{
				mappedPropertyQualifier.ConceptPropertySource = apiConceptPropertySource.ToConceptPropertySource();
			}

			return mappedPropertyQualifier;
		}

		/// <summary>
		/// Removes attribute asynchronously.
		/// </summary>
		/// <param name="comparingConditionDefinitionEndId">Source or Destination endpoint identifier.</param>
		/// <param name="propertyQualifierIdentifier">Attribute identifier.</param>
		/// <param name="cancellationToken">Cancellation token.</param>
		/// <exception cref="DataNotFoundException"></exception>
		/// <exception cref="BadRequestException"></exception>
		public async Task RemovePropertyQualifierAsync(int comparingConditionDefinitionEndId, IIdentifiableObject propertyQualifierIdentifier, CancellationToken cancellationToken = default)
		{
			await Task.CompletedTask;

			// Receiving the corresponding object from the database
			var apiComparingConditionDefinitionEnd = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IComparingConditionDefinitionEnd>(
				comparingConditionDefinitionEndId.CreateApiIdentifier(IdentifiableObjectType.ComparingConditionDefinitionEnd)
			);
			if (apiComparingConditionDefinitionEnd == null)
			{
				throw DataNotFoundException.ComparingConditionDefinitionEnd();
			}

			// Receiving the corresponding object from the database
			var apiPropertyQualifier = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyQualifier>(
				propertyQualifierIdentifier.ObjectId.CreateApiIdentifier(propertyQualifierIdentifier.TypeId)
			);
			if (apiPropertyQualifier == null)
			{
				throw DataNotFoundException.PropertyQualifier();
			}

			// find the attribute with the corresponding identifier
			var entity = apiComparingConditionDefinitionEnd.PropertyQualifiers.SingleOrDefault(x => x.ObjectId == apiPropertyQualifier.ObjectId && x.ObjectType == apiPropertyQualifier.ObjectType);

			// Removing a qualifier that is not attached to this end is reported as a bad request,
			// not as not-found.
			if (entity == null)
			{
				throw BadRequestException.PropertyQualifierCannotBeDeleted();
			}

			DataService.BackgroundTransaction(Session, () => { apiComparingConditionDefinitionEnd.RemovePropertyQualifier(apiPropertyQualifier); }, cancellationToken);
		}

		/// <summary>
		/// Gets comparing operation metadata by comparing condition definition asynchronously.
		/// </summary>
		/// <param name="request">Provides request data to get comparing operation metadata list.</param>
		/// <param name="cancellationToken">Cancellation token.</param>
		/// <returns>Task with <see cref="List{ICompareOperationMetadata}" /> as result.</returns>
		/// <exception cref="DataNotFoundException"></exception>
		public async Task<List<ICompareOperationMetadata>> GetCompareOperationsMetadataAsync(IIdentifierRequest request,
			CancellationToken cancellationToken = default)
		{
			await Task.CompletedTask;

			var comparingConditionDefinition = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IComparingConditionDefinition>(request.ObjectId.CreateApiIdentifier(request.TypeId));
			if (comparingConditionDefinition == null)
			{
				throw DataNotFoundException.ComparingConditionDefinition();
			}

			var resultList = new List<ICompareOperationMetadata>();
			foreach (var apiCompareOperationMetadata in comparingConditionDefinition.Metadata.CompareOperationsMetadata)
			{
				var mappedCompareOperationMetadata = apiCompareOperationMetadata.ToCompareOperationMetadata();
				// The options list is reset before filling, so each operation carries only its own
				// options.
				mappedCompareOperationMetadata.CompareOptionsMetadata = [];
				foreach (var apiCompareOptionMetadata in apiCompareOperationMetadata.CompareOptionsMetadata)
				{
					var mappedCompareOptionMetadata = apiCompareOptionMetadata.ToCompareOptionMetadata();
					mappedCompareOperationMetadata.CompareOptionsMetadata.Add(mappedCompareOptionMetadata);
				}

				resultList.Add(mappedCompareOperationMetadata);
			}

			return resultList;
		}

		/// <summary>
		/// Removes comparing condition definition with specified identifier asynchronously.
		/// </summary>
		/// <param name="request">Provides request data to remove comparing condition definition.</param>
		/// <param name="cancellationToken">Cancellation token.</param>
		/// <exception cref="DataNotFoundException"></exception>
		public async Task RemoveComparingConditionDefinitionAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
		{
			await Task.CompletedTask;

			var apiComparingConditionDefinition = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IComparingConditionDefinition>(request.ObjectId.CreateApiIdentifier(request.TypeId));
			if (apiComparingConditionDefinition == null)
			{
				throw DataNotFoundException.ComparingConditionDefinition();
			}

			DataService.BackgroundTransaction(Session, apiComparingConditionDefinition.Delete, cancellationToken);
		}

		public async Task<ILinkDefinition> GetByAbsoluteCodeAsync(IGetByAbsoluteCodeRequest request, CancellationToken cancellationToken)
		{
			await Task.CompletedTask;

			// Looks up by the absolute code from the request, unlike GetByCodeAsync, which uses
			// the plain code.
			var apiLinkDefinition = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinition>(request.AbsoluteCode);
			if (apiLinkDefinition == null)
			{
				throw DataNotFoundException.LinkDefinition();
			}

			return apiLinkDefinition.ToLinkDefinition();
		}
	}
}
