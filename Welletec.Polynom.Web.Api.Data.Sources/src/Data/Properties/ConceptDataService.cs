/*
 * Exposes concepts from a PLM session's object store to the web API. Most read methods look up a
 * wrapper object through Session.Objects by identifier, GUID, code or absolute code. They turn a
 * null result into a DataNotFoundException and map what they find to API models with extension
 * methods such as ToConcept and ToIdentifiableObject. Write methods change concept appointers and
 * appointed concepts inside the base class's Transaction or BackgroundTransaction helpers, all on
 * the shared Session. The appointed-concept responses pair GetOrderDirectionAsync with
 * MapAppointedConcepts, and the methods await only a completed task, so their work runs
 * synchronously.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Localization.Resources;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using PlmObject = Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using DataObject = Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Properties
{
    /// <summary>
    /// Read and write service for concepts; the BaseDataService base supplies Session,
    /// GetByIdentifierAsync and the transaction helpers used throughout.
    /// </summary>
    public class ConceptDataService : BaseDataService<IConcept>, IConceptDataService
    {
        public ILogger<ConceptDataService> Logger { get; }

        /// <summary>
        /// The session is handed to the base class, whose Session property every method here reads.
        /// </summary>
        public ConceptDataService(ILogger<ConceptDataService> logger, PlmObject.ISession session) : base(session)
        {
            Logger = logger;
        }

        public override async Task<IConcept?> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
        {
            // The base lookup does the fetch and applies ToConcept as the mapping; a null result
            // becomes DataNotFoundException.Concept, so the method returns a concept or throws.
            var result = await GetByIdentifierAsync<PlmObject.IConcept>(request, c => c.ToConcept(), cancellationToken);

            return result ?? throw DataNotFoundException.Concept();
        }

        public async Task<IConcept> GetByUidAsync(IGetByUidRequest request, CancellationToken cancellationToken)
        {
            await Task.CompletedTask;
            // Guid.Parse throws on a null or malformed Id before any lookup is made.
            var guid = System.Guid.Parse(request.Id);
            var concept = Session.Objects.Get<PlmObject.IConcept>(guid);

            if (concept is null)
            {
                throw new DataNotFoundException();
            }

            return concept.ToConcept();


        }

        public async Task<IConcept> GetConceptByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken)
        {
            await Task.CompletedTask;
            // ToApiIdentifier turns the request's object and type ids into the key
            // Session.Objects.Get expects.
            var concept = Session.Objects.Get<PlmObject.IConcept>(request.ToApiIdentifier());
            if (concept is null)
            {
                throw DataNotFoundException.Concept();
            }

            return concept.ToConcept();
        }

        /// <summary>
        /// Returns the concept with WriteAccess flags set for the given appointer. A class
        /// appointer takes write access from the concept's own property sources. Any other
        /// appointer takes it from the security rules of its group and the current user's roles.
        /// </summary>
        public async Task<IConcept> GetConceptAsOwnAsync(IGetConceptAsOwnRequest request, CancellationToken cancellationToken)
        {
            await Task.CompletedTask;

            var apiConcept = Session.Objects.Get<PlmObject.IConcept>(request.Concept.ToApiIdentifier());
            if (apiConcept is null)
            {
                throw DataNotFoundException.Concept();
            }

            DataObject.IGroupWithSecurity? apiGroup;

            // In the class branch no group security is consulted; the method returns from inside
            // this block.
            if (request.ConceptAppointer.TypeId == IdentifiableObjectType.CLASS)
            {
                var concept = apiConcept.ToConcept();

                foreach (var apiConceptConceptPropertySource in apiConcept.ConceptPropertySources)
                {
                    // Sources are matched by ObjectId; a mapped source with no match in the
                    // wrapper keeps the WriteAccess that ToConcept gave it.
                    var source = concept.ConceptPropertySources.FirstOrDefault(x => x.ObjectId == apiConceptConceptPropertySource.ObjectId);
                    if (source is not null)
                    {
                        source.WriteAccess = !apiConceptConceptPropertySource.IsReadOnly;
                    }
                }

                // The concept is writable when at least one source is. For example, one read-only
                // and one writable source give true, and an empty source list gives false.
                concept.WriteAccess = concept.ConceptPropertySources.Exists(x => x.WriteAccess);

                return concept;
            }
            else
            {
                // The appointer is first tried as a secured group itself, then as a group member
                // whose owning base group is used instead.
                apiGroup = Session.Objects.Get<DataObject.IGroupWithSecurity>(request.ConceptAppointer.ToApiIdentifier());
                if (apiGroup is null)
                {
                    // The as-cast yields null when the owner exists but is not a secured group,
                    // which then ends in the ApiObject exception below.
                    apiGroup = Session.Objects.Get<DataObject.IBaseGroupMember>(request.ConceptAppointer.ToApiIdentifier())?.OwnerBaseGroup as DataObject.IGroupWithSecurity;
                }

                if (apiGroup is null)
                {
                    throw DataNotFoundException.ApiObject();
                }
            }

            var ownConcept = apiConcept.ToConcept();
            // Looks for the security entry that names this concept, compared with ==; only the
            // first match is used.
            var conceptSecurity = apiGroup.Security.SecurityConcepts.FirstOrDefault(x => x.Concept == apiConcept);


            // A concept with no security entry in the group is fully writable, down to each source
            // and its property source.
            if (conceptSecurity is null)
            {
                SetWriteAccessTrue(ownConcept);
                return ownConcept;
            }

            // The first role holding a read-write right grants full write access and ends the
            // loop. If no role does, the flags stay as ToConcept mapped them.
            foreach (var apiRole in Session.SecurityManager.CurrentUser.Roles)
            {

                // Only the first right per role is checked, so a later read-write right for the
                // same role is ignored.
                var roleRight = conceptSecurity.Rights.FirstOrDefault(x => x.Subject == apiRole);
                if (roleRight is not null)
                {
                    if (roleRight.ReadWrite)
                    {
                        SetWriteAccessTrue(ownConcept);
                        break;
                    }
                }
            }

            return ownConcept;
        }

        /// <summary>
        /// Sets WriteAccess on the concept, each concept-property source and that source's
        /// PropertySource; each source is expected to have a PropertySource, since it is
        /// dereferenced.
        /// </summary>
        private void SetWriteAccessTrue(IConcept concept)
        {
            concept.WriteAccess = true;
            foreach (var source in concept.ConceptPropertySources)
            {
                source.WriteAccess = true;
                source.PropertySource.WriteAccess = true;
            }
        }

        public async Task<IConcept> GetByAbsoluteCodeAsync(IGetByAbsoluteCodeRequest request, CancellationToken cancellationToken)
        {
            await Task.CompletedTask;
            // Looks up by absolute code and throws a parameterless DataNotFoundException when
            // nothing matches.
            var result = Session.Objects.Get<PlmObject.IConcept>(request.AbsoluteCode)
                         ?? throw new DataNotFoundException();
            return result.ToConcept();
        }

        public async Task<IConcept> GetByCodeAsync(IGetByCodeRequest request, CancellationToken cancellationToken)
        {
            await Task.CompletedTask;
            // GetByCode lookup; a missing code gives the parameterless DataNotFoundException.
            var result = Session.Objects.GetByCode<PlmObject.IConcept>(request.Code);
            if (result is null)
            {
                throw new DataNotFoundException();
            }

            return result.ToConcept();
        }

        /// <summary>
        /// Maps the enumerator's current concept, appends it to the caller's list and raises
        /// endIndex by one through the ref parameter. The caller must already have advanced the
        /// enumerator onto an element.
        /// </summary>
        public void ProcessClassificationTreeNode(IEnumerator<PlmObject.IConcept> enumerator, 
                                                  List<IConcept> concepts, 
                                                  string? filterString,
                                                  ConceptClassificationTreeOptions? filterOptions,
                                                  ref int endIndex)
        {
            var treeNode = enumerator.Current.ToConcept();
            concepts.Add(treeNode);
            endIndex++;
        }

        /// <summary>
        /// Builds the appointed-concept models for an appointer, including those from
        /// AllAppointedConcepts that it did not appoint itself.
        /// </summary>
        private List<IAppointedConcept> MapAppointedConcepts(PlmObject.IConceptAppointer apiConceptAppointer)
        {
            var list = new List<IAppointedConcept>();
            foreach (var apiAppointedConcept in apiConceptAppointer.AllAppointedConcepts)
            {
                var appointedConceptModel = apiAppointedConcept.ToAppointedConcept();
                // Disabled state is read from the overlapped appointed concept as seen from this
                // appointer, the same object SetDisabledAsync writes.
                appointedConceptModel.IsDisabled = apiAppointedConcept.GetOverlappedAppointedConcept(apiConceptAppointer).IsDisabled;
                // Inherited means the appointed concept belongs to another appointer. An entry
                // whose ConceptAppointer equals this appointer gives false, and any other gives
                // true.
                appointedConceptModel.IsInherited = !apiConceptAppointer.Equals(apiAppointedConcept.ConceptAppointer);
                list.Add(appointedConceptModel);
            }

            return list;
        }



        /// <summary>
        /// The appointer is resolved here, and GetOrderDirectionAsync resolves it again from the
        /// same request to read the order flag.
        /// </summary>
        public async Task<IAppointedConceptsResponse> GetByConceptAppointerAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;
            // The identifier is built from the raw ObjectId and TypeId of the request.
            var apiConceptAppointer = Session.Objects.Get<PlmObject.IConceptAppointer>(PolynomApiExtensions.CreateApiIdentifier(request.ObjectId, request.TypeId));
            if (apiConceptAppointer is null)
            {
                throw DataNotFoundException.ConceptAppointer();
            }

            var response = new AppointedConceptsResponse
            {
                IsReverseOrder = await GetOrderDirectionAsync(request, cancellationToken),
                AppointedConcepts = MapAppointedConcepts(apiConceptAppointer)
            };

            return response;
        }

        /// <summary>
        /// Reads only the appointer's IsReverseOrder flag; a missing appointer throws the
        /// ConceptAppointer not-found exception.
        /// </summary>
        public async Task<bool> GetOrderDirectionAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;
            var apiConceptAppointer = Session.Objects.Get<PlmObject.IConceptAppointer>(PolynomApiExtensions.CreateApiIdentifier(request.ObjectId, request.TypeId));
            if (apiConceptAppointer is null)
            {
                throw DataNotFoundException.ConceptAppointer();
            }

            return apiConceptAppointer.IsReverseOrder;
        }

        /// <summary>
        /// Returns concepts filtered by name and optionally paged, together with the filtered
        /// total.
        /// </summary>
        public async Task<PaginatedList<IConcept>> GetAllAsync(IGetAllConceptsRequest request, CancellationToken cancellationToken)
        {
            await Task.CompletedTask;
            var objects = Session.Objects.AllConcepts.AsEnumerable();

            if (!string.IsNullOrEmpty(request.FilterString))
            {
                // The name filter is a case-insensitive substring match; a null or empty
                // FilterString leaves all concepts in.
                objects = objects.Where(x => x.Name.Contains(request.FilterString, StringComparison.InvariantCultureIgnoreCase));
            }

            // This count is taken after the filter is applied and before paging.
            var count = objects.Count();

            // Paging applies only when both page number and size are positive. For example, page 3
            // of size 20 skips 40 and takes 20. Otherwise every filtered concept is returned, and
            // the request's values still go into the result.
            if (request is { PageNumber: > 0, PageSize: > 0 })
            {
                objects = objects.Skip((request.PageNumber - 1) * request.PageSize).Take(request.PageSize);
            }

            return new PaginatedList<IConcept>(objects
                                                 .Select(i => i.ToConcept())
                                                 .ToList(),
                                                 count,
                                                 request.PageNumber,
                                                 request.PageSize);
        }




        /// <summary>
        /// Lists the concept's property sources as plain identifiable objects.
        /// </summary>
        public async Task<List<IIdentifiableObject>> GetPropertySourcesAsync(IIdentifierRequest request, CancellationToken cancellationToken)
        {
            await Task.CompletedTask;

            var apiConcept = Session.Objects.Get<PlmObject.IConcept>(request.ToApiIdentifier());
            if (apiConcept is null)
            {
                throw DataNotFoundException.Concept();
            }


            var result = apiConcept.PropertySources
                                   .Select(apiI => apiI.ToIdentifiableObject())
                                   .ToList();
            return result;
        }

        /// <summary>
        /// Lists the objects that appoint this concept.
        /// </summary>
        public async Task<List<IIdentifiableObject>> GetAppointersAsync(IIdentifierRequest request, CancellationToken cancellationToken)
        {
            await Task.CompletedTask;

            var apiConcept = Session.Objects.Get<PlmObject.IConcept>(request.ToApiIdentifier());
            if (apiConcept is null)
            {
                throw DataNotFoundException.Concept();
            }


            var result = apiConcept.Appointers
                                   .Select(i => i.ToIdentifiableObject())
                                   .ToList();
            return result;
        }

        /// <summary>
        /// Lists the concept-property sources, the link objects rather than the property sources
        /// themselves.
        /// </summary>
        public async Task<List<IIdentifiableObject>> GetConceptPropertySourcesAsync(IIdentifierRequest request, CancellationToken cancellationToken)
        {
            await Task.CompletedTask;
            var apiConcept = Session.Objects.Get<PlmObject.IConcept>(request.ToApiIdentifier());
            if (apiConcept is null)
            {
                throw DataNotFoundException.Concept();
            }


            var result = apiConcept.ConceptPropertySources
                                   .Select(apiI => apiI.ToIdentifiableObject())
                                   .ToList();
            return result;
        }

        

        /// <summary>
        /// Lists only the direct sub-concepts; GetAllSubConceptsAsync uses AllSubConcepts instead.
        /// </summary>
        public async Task<List<IIdentifiableObject>> GetSubConceptsAsync(IIdentifierRequest request, CancellationToken cancellationToken)
        {
            await Task.CompletedTask;
            var apiConcept = Session.Objects.Get<PlmObject.IConcept>(request.ToApiIdentifier());
            if (apiConcept is null)
            {
                throw DataNotFoundException.Concept();
            }


            var result = apiConcept.SubConcepts
                                   .Select(apiI => apiI.ToIdentifiableObject())
                                   .ToList();
            return result;
        }

        /// <summary>
        /// Lists the concept's super-concepts taken from AllSuperConcepts.
        /// </summary>
        public async Task<List<IIdentifiableObject>> GetAllSuperConceptsAsync(IIdentifierRequest request, CancellationToken cancellationToken)
        {
            await Task.CompletedTask;
            var apiConcept = Session.Objects.Get<PlmObject.IConcept>(request.ToApiIdentifier());
            if (apiConcept is null)
            {
                throw DataNotFoundException.Concept();
            }


            var result = apiConcept.AllSuperConcepts.
                                   Select(i => i.ToIdentifiableObject())
                                   .ToList();
            return result;
        }

        public async Task<List<IIdentifiableObject>> GetAllSubConceptsAsync(IIdentifierRequest request, CancellationToken cancellationToken)
        {
            await Task.CompletedTask;
            var apiConcept = Session.Objects.Get<PlmObject.IConcept>(request.ToApiIdentifier());
            if (apiConcept is null)
            {
                throw DataNotFoundException.Concept();
            }


            var result = apiConcept.AllSubConcepts.
                                   Select(i => i.ToIdentifiableObject())
                                   .ToList();
            return result;
        }

        /// <summary>
        /// Maps each item of the concept's Statistic collection; the identifier is built from
        /// ObjectId and TypeId, as in GetByConceptAppointerAsync.
        /// </summary>
        public async Task<List<IIdentifiableObject>> GetStatisticAsync(IIdentifierRequest request, CancellationToken cancellationToken)
        {
            await Task.CompletedTask;
            var apiConcept = Session.Objects.Get<PlmObject.IConcept>(PolynomApiExtensions.CreateApiIdentifier(request.ObjectId, request.TypeId));
            if (apiConcept is null)
            {
                throw DataNotFoundException.Concept();
            }


            var result = apiConcept.Statistic.
                                   Select(i => i.ToIdentifiableObject())
                                   .ToList();
            return result;
        }



        /// <summary>
        /// With no parent, or a parent whose ObjectId is 0, a top-level concept is created.
        /// Otherwise a sub-concept is created under the parent.
        /// </summary>
        public async Task<IConcept> CreateAsync(ICreateConceptRequest request, CancellationToken cancellationToken)
        {
            await Task.CompletedTask;
            if (request.Parent is null || request.Parent.ObjectId is 0)
            {
                var result = Transaction(Session,
                                         () => Session.Objects.CreateConcept(request.Name));
                return result.ToConcept();
            }
            else
            {

                // The parent is resolved before any transaction starts, so a missing parent throws
                // without one being opened.
                var apiParentConcept = Session.Objects.Get<PlmObject.IConcept>(request.Parent.ToApiIdentifier());
                if (apiParentConcept is null)
                {
                    throw DataNotFoundException.Concept();
                }
                // Transaction returns the delegate's value, here the created sub-concept, which is
                // then mapped.
                var result = Transaction(Session,
                                         () => apiParentConcept.CreateSubConcept(request.Name));
                return result.ToConcept();
            }


        }

        /// <summary>
        /// The response echoes the requested direction rather than reading it back, and maps the
        /// appointed concepts after the change.
        /// </summary>
        public async Task<IAppointedConceptsResponse> SetOrderDirectionAsync(ISetOrderDirectionConceptRequest request, CancellationToken cancellationToken)
        {
            await Task.CompletedTask;
            var apiConceptAppointer = Session.Objects.Get<PlmObject.IConceptAppointer>(request.ConceptAppointer.ToApiIdentifier());
            if (apiConceptAppointer is null)
            {
                throw DataNotFoundException.ConceptAppointer();
            }

            Transaction(Session,
                        () => apiConceptAppointer.IsReverseOrder = request.IsReverseOrder);

            return new AppointedConceptsResponse
            {
                IsReverseOrder = request.IsReverseOrder,
                AppointedConcepts = MapAppointedConcepts(apiConceptAppointer),
            };
        }

        public async Task<IAppointedConceptsResponse> AddAppointedConceptAsync(IAddAppointedConceptRequest request, CancellationToken cancellationToken)
        {
            await Task.CompletedTask;
            var apiConceptAppointer = Session.Objects.Get<PlmObject.IConceptAppointer>(request.ConceptAppointer.ToApiIdentifier());
            if (apiConceptAppointer is null)
            {
                throw DataNotFoundException.ConceptAppointer();
            }

            var apiConcept = Session.Objects.Get<PlmObject.IConcept>(request.Concept.ToApiIdentifier());
            if (apiConcept is null)
            {
                throw DataNotFoundException.Concept();
            }

            // A concept already in the appointer's Concepts is refused with BadRequestException
            // before any transaction starts.
            if (apiConceptAppointer.Concepts.Contains(apiConcept))
            {
                throw new BadRequestException(ErrorStrings.ConceptIsAlreadyAppointed);
            }

            
            
            // The appointed concepts are mapped after this transaction, so the new entry appears
            // in the response.
            Transaction(Session,
                        () => apiConceptAppointer.AddAppointedConcept(apiConcept));

            return new AppointedConceptsResponse
            {
                IsReverseOrder = await GetOrderDirectionAsync(IdentifierRequest.Create(request.ConceptAppointer), cancellationToken),
                AppointedConcepts = MapAppointedConcepts(apiConceptAppointer),
            };
        }

        public async Task RemoveAppointedConceptAsync(IRemoveAppointedConceptRequest request, CancellationToken cancellationToken)
        {
            await Task.CompletedTask;
            // The lookups, the membership check and the removal all run inside the transaction
            // delegate, so the not-found and not-appointed exceptions are raised from within
            // Transaction.
            Transaction(Session,
                        () =>
                        {
                            var apiConceptAppointer = Session.Objects.Get<PlmObject.IConceptAppointer>(request.ConceptAppointer.ToApiIdentifier());
                            if (apiConceptAppointer is null)
                            {
                                throw DataNotFoundException.ConceptAppointer();
                            }

                            var apiConcept = Session.Objects.Get<PlmObject.IConcept>(request.Concept.ToApiIdentifier());
                            if (apiConcept is null)
                            {
                                throw DataNotFoundException.Concept();
                            }

                            if (apiConceptAppointer.Concepts.Contains(apiConcept))
                            {
                                apiConceptAppointer.RemoveAppointedConcept(apiConcept);
                            }
                            else
                            {
                                throw new BadRequestException(ErrorStrings.ConceptIsNotAppointed);
                            }
                        });
        }

        public async Task SetInheritableAsync(ISetInheritableConceptRequest request, CancellationToken cancellationToken)
        {
            await Task.CompletedTask;
            // The appointed concept is addressed directly, without its appointer.
            var apiAppointedConcept = Session.Objects.Get<PlmObject.IAppointedConcept>(request.AppointedConcept.ToApiIdentifier());
            if (apiAppointedConcept is null)
            {
                throw DataNotFoundException.AppointedConcept();
            }

            Transaction(Session,
                        () => apiAppointedConcept.IsInheritable = request.IsInheritable);
        }

        public async Task SetMandatoryAsync(ISetMandatoryConceptRequest request, CancellationToken cancellationToken)
        {
            await Task.CompletedTask;
            // Same pattern as SetInheritableAsync, setting IsMandatory instead.
            var apiAppointedConcept = Session.Objects.Get<PlmObject.IAppointedConcept>(request.AppointedConcept.ToApiIdentifier());
            

            if (apiAppointedConcept is null)
            {
                throw DataNotFoundException.AppointedConcept();
            }

            Transaction(Session,
                        () => apiAppointedConcept.IsMandatory = request.IsMandatory);
        }

        public async Task SetDisabledAsync(ISetDisabledConceptRequest request, CancellationToken cancellationToken)
        {
            await Task.CompletedTask;
            // The appointer is needed because the disabled flag lives on the appointed concept as
            // it overlaps this appointer.
            var apiConceptAppointer = Session.Objects.Get<PlmObject.IConceptAppointer>(request.ConceptAppointer.ToApiIdentifier());
            if (apiConceptAppointer is null)
            {
                throw DataNotFoundException.ConceptAppointer();
            }

            var apiAppointedConcept = Session.Objects.Get<PlmObject.IAppointedConcept>(request.AppointedConcept.ToApiIdentifier());
            if (apiAppointedConcept is null)
            {
                throw DataNotFoundException.AppointedConcept();
            }

            // Writes through GetOverlappedAppointedConcept, the same object MapAppointedConcepts
            // reads IsDisabled from.
            Transaction(Session,
                        () => apiConceptAppointer.GetOverlappedAppointedConcept(apiAppointedConcept).IsDisabled = request.IsDisabled);
        }

        /// <summary>
        /// Rewrites the positions of the appointer's appointed concepts from the order of ids given
        /// in the request.
        /// </summary>
        public async Task UpdatePositionsAsync(IAppointedConceptsOrderRequest request, CancellationToken cancellationToken)
        {
            await Task.CompletedTask;
            var apiConceptAppointer = Session.Objects.Get<PlmObject.IConceptAppointer>(PolynomApiExtensions.CreateApiIdentifier(request.ObjectId, request.TypeId));

            if (apiConceptAppointer is null)
            {
                throw DataNotFoundException.ConceptAppointer();
            }

            // This uses the background variant and passes the cancellation token, unlike the other
            // writes here.
            BackgroundTransaction(Session,
                                  () =>
                                  {
                                      // Counts the predefined entries met so far; they keep their
                                      // Position and push later entries down.
                                      var position = 0;
                                      foreach (var appointedConcept in apiConceptAppointer.AppointedConcepts)
                                      {
                                          // Predefined entries need not appear in the request
                                          // list.
                                          if (appointedConcept.IsPredefined)
                                          {
                                              position++;
                                              continue;
                                          }

                                          // The entry's index in the request list is added to the
                                          // count of predefined entries met so far.
                                          var index = request.AppointedConcepts.FindIndex(x => x == appointedConcept.ObjectId);
                                          if (index is -1)
                                          {
                                              // A non-predefined appointed concept missing from
                                              // the request list throws inside the background
                                              // transaction.
                                              throw new InvalidObjectTypeException(ErrorStrings.AppointedConceptsList);
                                          }
                                          // For example, with entries [P, A, B], where only P is
                                          // predefined, and a request list [B, A], A gets 1 + 1 =
                                          // 2 and B gets 1 + 0 = 1.
                                          appointedConcept.Position = position + index;
                                      }
                                  },
                                  cancellationToken);
        }
    }
}
