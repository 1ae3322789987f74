/*
 * Serves formulas and formula appointments from the object session to the web API, mapping session
 * objects into client models. Lookups resolve formulas by identifier, GUID or code. The
 * appointment listing groups an appointer's formulas by contract and nested item, then orders
 * contracts and formulas through OrderContracts and OrderFormulas. Other methods list the formulas
 * available to a target property, with optional paging and name filtering, add or delete an
 * appointment inside a session transaction, and evaluate a formula against a property, turning the
 * result into text by its value type.
 */
using Microsoft.Extensions.Logging;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Formulas;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;

using Welletec.Polynom.Web.Localization.Resources;

using Microsoft.Extensions.DependencyInjection;

using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;

using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Formulas;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;

using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using Welletec.Polynom.Web.Exceptions;

using Formula = Welletec.Polynom.Web.Api.Client.Models.Formula;
using IFormula = Welletec.Polynom.Web.Api.Client.Interfaces.IFormula;
using INestedItem = Welletec.Polynom.Web.Api.Client.Interfaces.INestedItem;
using IApiFormula = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFormula;
using IApiAppointedFormula = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAppointedFormula;
using IApiConcept = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConcept;
using IApiConceptAppointer = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConceptAppointer;
using IApiConceptPropertySource = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConceptPropertySource;
using IApiPropertyOwner = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyOwner;
using IApiPropertyValueData = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyValueData;
using IFormulaAppointer = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFormulaAppointer;
using IFormulaTargetQualifier = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFormulaTargetQualifier;
using IConceptPropertySource = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConceptPropertySource;
using INestedContractPropertySourceWrapper = Welletec.Polynom.Wrapper.FullMdm.Interfaces.INestedContractPropertySourceWrapper;
using ITablePropertyDefinitionColumn = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITablePropertyDefinitionColumn;
using ISession = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISession;

/// <summary>
/// Read, add, delete and evaluate operations all go through the session kept by the base class.
/// </summary>
public class FormulaDataService : BaseDataService<IFormula>, IFormulaDataService
{
    public ILogger<FormulaDataService> Logger { get; }
    
    public FormulaDataService(ILogger<FormulaDataService> logger, ISession session) : base(session)
    {
        Logger = logger;
    }
    
    /// <inheritdoc/>
    public override async Task<IFormula> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        // The base helper does the lookup and the mapping; a null result becomes an
        // element-not-found exception rather than a null return.
        var result = await GetByIdentifierAsync<IApiFormula>(request, FormulaMapper.ToFormula, cancellationToken);

        return result ?? throw DataNotFoundException.Element();
    }

    /// <inheritdoc/>
    public async Task<IFormula> GetByUidAsync(IGetByUidRequest request, CancellationToken cancellationToken = default)
    {
        // The method body is synchronous; awaiting an already completed task only lets it keep the
        // async signature.
        await Task.CompletedTask;

        // Guid.Parse throws a FormatException when the id is not a GUID, so that case never
        // reaches the not-found branch.
        var guid = Guid.Parse(request.Id);
        var apiAttribute = Session.Objects.Get<IApiFormula>(guid) ?? throw new DataNotFoundException();

        return FormulaMapper.ToFormula(apiAttribute);
    }

    /// <inheritdoc/>
    public async Task<IFormula> GetByCodeAsync(IGetByCodeRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        // A code with no matching formula gives null, which is turned into DataNotFoundException.
        var apiAttribute = Session.Objects.GetByCode<IApiFormula>(request.Code) ?? throw new DataNotFoundException();
        return FormulaMapper.ToFormula(apiAttribute);
    }
    
    /// <inheritdoc />
    public async Task<List<IContractAppointedFormula>> GetByFormulaAppointerAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        // The request identifier must resolve to a formula appointer; the same identifier is later
        // treated as a concept appointer in OrderContracts.
        var formulaAppointer = Session.Objects.Get<IFormulaAppointer>(request.ToApiIdentifier()) ?? throw DataNotFoundException.FormulaAppointer();
        // Collects one entry per contract ObjectId, in first-seen order, before OrderContracts
        // puts them in their final order.
        var notOrderContracts = new List<IContractAppointedFormula>();
        foreach (var apiAppointedFormula in formulaAppointer.AllAppointedFormulas)
        {
            var appointedFormula = AppointedFormulaMapper.ToAppointedFormula(apiAppointedFormula);
            // For an inherited concept property source, the mapped contract is replaced by the
            // contract that owns the underlying property source.
            if (apiAppointedFormula.FormulaTargetQualifier is IConceptPropertySource { IsInherited: true } inheritedSource)
            {
                appointedFormula.FormulaTargetQualifier.Contract = ContractMapper.ToContract(inheritedSource.PropertySource.OwnerContract);
            }
            
            var classifiableObject = ClassifiableObjectMapper.ToClassifiableObject(apiAppointedFormula.FormulaAppointer);
            // The appointer is attached, with its icon code, only when the formula was appointed
            // on an object other than the requested one, so the client can see where it comes
            // from.
            if (classifiableObject.ObjectId != request.ObjectId || classifiableObject.TypeId != request.TypeId)
            {
                classifiableObject.IconCode = HaveIconMapper.GetIconCode(apiAppointedFormula.FormulaAppointer);
                appointedFormula.FormulaAppointer = classifiableObject;
            }
            
            // Formulas aimed at a nested item are grouped twice: under the containing item's
            // contract, then under the containing item itself.
            if (apiAppointedFormula.FormulaTargetQualifier is INestedContractPropertySourceWrapper nestedFormula)
            {
                // Contracts are matched by ObjectId alone, so a contract already created by either
                // branch is reused rather than added again.
                var formulaTargetQualifier = notOrderContracts.FirstOrDefault(x => x.ObjectId == nestedFormula.ContainingItem.Contract.ObjectId);
                if (formulaTargetQualifier is null)
                {
                    formulaTargetQualifier = ContractAppointedFormulaMapper.ToContractAppointedFormula(nestedFormula.ContainingItem.Contract);
                    notOrderContracts.Add(formulaTargetQualifier);
                }

                if (formulaTargetQualifier.NestedItems is null)
                {
                    formulaTargetQualifier.NestedItems = new List<INestedItem>();
                }

                var nestedItem = formulaTargetQualifier.NestedItems.FirstOrDefault(x => x.ObjectId == nestedFormula.ContainingItem.ObjectId);
                if (nestedItem is null)
                {
                    nestedItem = NestedItemMapper.ToNestedItem(nestedFormula.ContainingItem);
                    // The enum cast keeps the numeric value, so the client PropertyType must
                    // number its members the same way as the definition type.
                    nestedItem.Type = (Client.Enums.PropertyType)nestedFormula.ContainingItem.PropertySource.Definition.Type;
                    formulaTargetQualifier.NestedItems.Add(nestedItem);
                }

                // The appointed formula's type comes from the nested item's own definition, not
                // from the containing item's.
                appointedFormula.FormulaTargetQualifier.Type = (Client.Enums.PropertyType)nestedFormula.NestedItem.PropertySource.Definition.Type;
                nestedItem.AppointedFormulas.Add(appointedFormula);
            }
            else
            {
                // Formulas without a nested target go directly into their target contract's list.
                var formulaTargetQualifier = notOrderContracts.FirstOrDefault(x => x.ObjectId == apiAppointedFormula.FormulaTargetQualifier.Contract.ObjectId);
                if (formulaTargetQualifier is null)
                {
                    formulaTargetQualifier = ContractAppointedFormulaMapper.ToContractAppointedFormula(apiAppointedFormula.FormulaTargetQualifier.Contract);
                    notOrderContracts.Add(formulaTargetQualifier);
                }
                
                formulaTargetQualifier.AppointedFormulas.Add(appointedFormula);
            }
        }

        // The grouped contracts are ordered in place; the list passed in is emptied as matched
        // contracts are moved out.
        return OrderContracts(request, notOrderContracts);
    }

    /// <summary>
    /// Contracts appear first in the appointer's own concept order, then any leftovers sorted by
    /// name. For example, with appointed concepts B, A and collected contracts A, B, X, the result
    /// is B, A, X.
    /// </summary>
    private List<IContractAppointedFormula> OrderContracts(
        IIdentifiableObject conceptAppointer,
        List<IContractAppointedFormula> notOrderContracts)
    {
        var apiConceptAppointer = Session.Objects.Get<IApiConceptAppointer>(conceptAppointer.ToApiIdentifier());
        if (apiConceptAppointer is null)
        {
            throw DataNotFoundException.ConceptAppointer();
        }

        var orderContracts = new List<IContractAppointedFormula>();
        foreach (var appointedConcept in apiConceptAppointer.AllAppointedConcepts)
        {
            // SingleOrDefault relies on the grouping step having left at most one entry per
            // ObjectId.
            var contractAppointedFormula = notOrderContracts.SingleOrDefault(x => x.ObjectId == appointedConcept.Concept.ObjectId);
            if (contractAppointedFormula is not null)
            {
                orderContracts.Add(contractAppointedFormula);
                // Removing each match leaves only contracts with no appointed concept, such as
                // those reached through inherited sources.
                notOrderContracts.Remove(contractAppointedFormula);
            }
        }
        
        // Leftover names are compared case-insensitively with invariant culture, so the order does
        // not depend on the server locale.
        var other = notOrderContracts.OrderBy(x => x.Name, StringComparer.InvariantCultureIgnoreCase);
        orderContracts.AddRange(other);

        foreach (var orderContract in orderContracts)
        {
            OrderFormulas(orderContract);
        }

        return orderContracts;
    }

    /// <summary>
    /// Numbers the contract's direct appointed formulas and nested items with one shared counter,
    /// in the concept's property source order. Sources with neither do not take a number. For
    /// example, sources A (formula), B (nothing) and C (nested item) give A position 0 and C
    /// position 1.
    /// </summary>
    private void OrderFormulas(IContractAppointedFormula contractAppointedFormula)
    {
        var concept = Session.Objects.Get<IApiConcept>(contractAppointedFormula.ToApiIdentifier());
        if (concept is null)
        {
            throw DataNotFoundException.Concept();
        }
        
        var position = 0;
        foreach (var conceptPropertySource in concept.ConceptPropertySources)
        {
            // The TypeIds are compared through int because the client and session enums are
            // different types that share numeric values.
            var appointedFormula = contractAppointedFormula.AppointedFormulas.SingleOrDefault(x => x.FormulaTargetQualifier.ObjectId == conceptPropertySource.ObjectId && (int)x.FormulaTargetQualifier.TypeId == (int)conceptPropertySource.ObjectType);
            if (appointedFormula is not null)
            {
                appointedFormula.Position = position++;
            }
            else
            {
                // NestedItems stays null when the contract has no nested formulas, hence the
                // null-conditional lookup.
                var nestedItem = contractAppointedFormula.NestedItems?.SingleOrDefault(x => x.ObjectId == conceptPropertySource.ObjectId && (int)x.TypeId == (int)conceptPropertySource.ObjectType);
                if (nestedItem is not null)
                {
                    nestedItem.Position = position++;
                    foreach (var nestedWrapper in conceptPropertySource.NestedContractPropertySourceWrappers)
                    {
                        var nestedAppointedFormula = nestedItem.AppointedFormulas.SingleOrDefault(x => x.FormulaTargetQualifier.ObjectId == nestedWrapper.ObjectId && (int)x.FormulaTargetQualifier.TypeId == (int)nestedWrapper.ObjectType);
                        if (nestedAppointedFormula is not null)
                        {
                            // A nested formula does not use the shared counter; it copies the
                            // position stored on the wrapper's nested item.
                            nestedAppointedFormula.Position = nestedWrapper.NestedItem.Position;
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Returns a short Formula model for every formula available to the target property, carrying
    /// only the name, the id and a fixed Formula type.
    /// </summary>
    public async Task<List<IFormula>> GetRecent(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        // The target decides where the formulas come from: a concept property source uses its
        // contract-specific property source, a nested wrapper uses its nested item, and a table
        // column uses its own list. A missing object and any other type both end as not-found
        // errors.
        var formulas = Session.Objects.Get(request.ToApiIdentifier()) switch
        {
            IConceptPropertySource conceptPropertySource => conceptPropertySource.PropertySource.GetContractPropertySource(conceptPropertySource.Contract).AllFormulas,
            INestedContractPropertySourceWrapper nestedFormula => nestedFormula.NestedItem.AllFormulas,
            ITablePropertyDefinitionColumn tablePropertyDefinition => tablePropertyDefinition.AllFormulas,
            null => throw DataNotFoundException.FormulaTargetQualifier(),
            _ => throw new DataNotFoundException("Целевое свойство формулы не преобразуется в ConceptPropertySource, NestedContractPropertySourceWrapper и tablePropertyDefinitionColumn")
        };

        var result = new List<IFormula>();
        foreach (var formula in formulas)
        {
            var parameter = new Formula
            {
                Name = formula.Name,
                ObjectId = formula.ObjectId,
                TypeId = IdentifiableObjectType.Formula
            };
            result.Add(parameter);   
        }

        return result;
    }

    /// <inheritdoc />
    public async Task<IPaginatedList<INamedObject>> GetRecentListAsync(IGetRecentPaginatedRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        // Resolves the available formulas in the same way as GetRecent, but for the request's
        // evaluated attribute.
        var formulas = Session.Objects.Get(request.EvaluatedAttribute.ToApiIdentifier()) switch
        {
            IConceptPropertySource conceptPropertySource => conceptPropertySource.PropertySource.GetContractPropertySource(conceptPropertySource.Contract).AllFormulas,
            INestedContractPropertySourceWrapper nestedFormula => nestedFormula.NestedItem.AllFormulas,
            ITablePropertyDefinitionColumn tablePropertyDefinition => tablePropertyDefinition.AllFormulas,
            null => throw DataNotFoundException.FormulaTargetQualifier(),
            _ => throw new DataNotFoundException("Целевое свойство формулы не преобразуется в ConceptPropertySource, NestedContractPropertySourceWrapper и tablePropertyDefinitionColumn")
        };

        var result = new PaginatedList<INamedObject>();
        var totalCount = 0;
        
        // A page size of zero means a single page holding every formula; the request object itself
        // is changed so the later page math uses these values.
        if (request.PageSize == 0)
        {
            request.PageNumber = 1;
            request.PageSize = formulas.Count;
        }

        if (string.IsNullOrEmpty(request.FilterString))
        {
            // With no filter the page is cut straight from the list. For example, 25 formulas,
            // page 2 and size 10 give GetRange(10, 10), items 11 to 20.
            var paging = formulas.GetRange((request.PageNumber - 1) * request.PageSize, request.PageSize);
            totalCount = formulas.Count;
            
            foreach (var formula in paging)
            {
                var parameter = formula.ToNamedObject();
                result.Items.Add(parameter);
            }
        }
        else
        {
            // With a filter, every match is counted toward the total, but only the matches after
            // the first skip are kept, up to PageSize. Page 2 of size 10 keeps matches 11 to 20.
            var skip = (request.PageNumber - 1) * request.PageSize;
            foreach (var attribute in formulas)
            {
                // string.Contains(string) is an ordinal comparison, so the filter is
                // case-sensitive.
                if (attribute.Name.Contains(request.FilterString))
                {
                    totalCount++;
                    if (totalCount > skip && result.Items.Count < request.PageSize)
                    {
                        var item = attribute.ToNamedObject();
                        result.Items.Add(item);
                    }
                }
            }
        }

        result.PageNumber = request.PageNumber;
        // PageSize reports the number of items actually returned, while TotalPages below still
        // divides by the requested size.
        result.PageSize = result.Items.Count;
        result.TotalCount = totalCount;
        // TotalCount is converted to double so that the division is rounded up: 25 items at size
        // 10 give 3 pages.
        result.TotalPages = (int)Math.Ceiling(result.TotalCount / (double)request.PageSize);
        // Only page 1 counts as having no previous page; any other number, even one past the last
        // page, reports one.
        result.HasPreviousPage = request.PageNumber != 1;
        result.HasNextPage = request.PageNumber < result.TotalPages;

        return result;
    }
    
    /// <inheritdoc/>
    public async Task<List<IContractAppointedFormula>> AddToFormulaAppointerAsync(IAddAppointedFormulaRequest request, CancellationToken cancellationToken = default)
    {
        // The lookups, the add and the rebuilt listing all run inside one session transaction.
        return await DataService.Transaction(Session, async () =>
        {
            var formulaAppointer = Session.Objects.Get<IFormulaAppointer>(request.FormulaAppointer.ToApiIdentifier()) ?? throw DataNotFoundException.FormulaAppointer();
            var formulaTargetQualifier = Session.Objects.Get<IFormulaTargetQualifier>(request.FormulaTargetQualifier.ToApiIdentifier()) ?? throw DataNotFoundException.FormulaTargetQualifier();

            // Only concept property sources are checked; a table-typed property cannot take an
            // appointed formula and is rejected before the formula is even looked up.
            if (formulaTargetQualifier is IConceptPropertySource conceptPropertySource)
            {
                if (conceptPropertySource.GetPropertyDefinition().Type == PropertyType.Table)
                {
                    throw new InvalidObjectTypeException(ErrorStrings.TablePropertyEvaluation);
                }
            }
            
            var apiFormula = Session.Objects.Get<IApiFormula>(request.Formula.ToApiIdentifier()) ?? throw DataNotFoundException.Formula();
            formulaAppointer.AddAppointedFormula(formulaTargetQualifier, apiFormula);

            // The reply is the appointer's full grouped and ordered formula list after the
            // addition, built by GetByFormulaAppointerAsync.
            return await GetByFormulaAppointerAsync(Client.Models.IdentifierRequest.Create(request.FormulaAppointer), cancellationToken);
        });
    }

    /// <summary>
    /// Удаляет назначенную формулу.
    /// </summary>
    /// <param name="request">Запрос на удаление данных.</param>
    /// <param name="cancellationToken">Токен отмены операции.</param>
    public async Task DeleteAsync(IDeleteRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        DataService.Transaction(Session, () =>
        {
            // The identifier must resolve to an appointed formula; deleting it removes the
            // appointment, not the formula it refers to.
            var appointedFormula = Session.Objects.Get<IApiAppointedFormula>(request.ToApiIdentifier()) ?? throw DataNotFoundException.AppointedFormula();
    
            appointedFormula.Delete();
        });
    }
    
    /// <inheritdoc/>
    public async Task<string> EvaluatePropertyAsync(IEvaluatePropertyFormulaRequest request, CancellationToken cancellationToken)
    {
        await Task.CompletedTask;
        
        return DataService.Transaction(Session, () =>
        {
            // The request may point at an appointed formula, which is unwrapped to its formula, or
            // directly at a formula; the choice depends only on its TypeId.
            var apiFormula = request.Formula.TypeId == IdentifiableObjectType.AppointedFormula
                                 ? (Session.Objects.Get<IApiAppointedFormula>(request.Formula.ToApiIdentifier()) ??
                                    throw DataNotFoundException.AppointedFormula()).Formula
                                 : Session.Objects.Get<IApiFormula>(request.Formula.ToApiIdentifier()) ??
                                   throw DataNotFoundException.Formula();

            var apiPropertyOwner = Session.Objects.Get<IApiPropertyOwner>(request.PropertyOwner.ToApiIdentifier());
            if (apiPropertyOwner is null)
            {
                throw DataNotFoundException.PropertyOwner();
            }

            var apiConceptPropertySource = Session.Objects.Get<IApiConceptPropertySource>(request.ConceptPropertySource.ToApiIdentifier()) ?? throw DataNotFoundException.ConceptPropertySource();
            // The owner's property for that concept property source is the input that the formula
            // evaluates.
            var apiProperty = apiPropertyOwner.GetProperty(apiConceptPropertySource, false);

            // Only the evaluation and the text conversion are wrapped, so the not-found errors
            // from the lookups above keep their own type.
            try
            {
                var resultProperty = apiFormula.Evaluate(apiProperty);
                var stringValue = GetPropertyValueDataValue(resultProperty);
                
                return stringValue;
            }
            catch (Exception exception)
            {
                // Any failure during evaluation or conversion, including an unsupported result
                // type, reaches the client as a bad request carrying the original message.
                throw BadRequestException.WrongFormula(exception.Message);
            }
        });
    }
    
    /// <summary>
    /// Turns an evaluation result into the string returned to the client; the first interface in
    /// the list that the value implements chooses the conversion.
    /// </summary>
    private string GetPropertyValueDataValue(IApiPropertyValueData apiPropertyValueData)
    {
        // Dates and doubles use the invariant culture, so the text does not change with the server
        // locale; the other scalars use their default ToString.
        var value = apiPropertyValueData switch
        {
            IBinaryPropertyValueData => Encoding.UTF8.GetString(((IRawPropertyValueData)apiPropertyValueData).Value),
            IBooleanPropertyValueData => ((IBooleanPropertyValueData)apiPropertyValueData).Value.ToString(), 
            IColorPropertyValueData => ((IColorPropertyValueData)apiPropertyValueData).Color.ToString(),  
            IDateTimePropertyValueData => ((IDateTimePropertyValueData)apiPropertyValueData).Value.ToString(CultureInfo.InvariantCulture),
            IDoublePropertyValueData => ((IDoublePropertyValueData)apiPropertyValueData).Value.ToString(CultureInfo.InvariantCulture), 
            IEnumBoolPropertyValueData => ((IEnumBoolPropertyValueData)apiPropertyValueData).Value.Value.ToString(), 
            IEnumIntPropertyValueData => ((IEnumIntPropertyValueData)apiPropertyValueData).Value.Value.ToString(),   
            IEnumPropertyValueData => ((IEnumPropertyValueData)apiPropertyValueData).Value,
            IEnumStringPropertyValueData => ((IEnumStringPropertyValueData)apiPropertyValueData).Value.Value,        
            IEnumWithDescriptionPropertyValueData => ((IEnumWithDescriptionPropertyValueData)apiPropertyValueData).Value.Description, 
            IGuidPropertyValueData =>((IGuidPropertyValueData)apiPropertyValueData).Value.ToString(), 
            IImagePropertyValueData => Encoding.UTF8.GetString(((IRawPropertyValueData)apiPropertyValueData).Value),
            IIntegerPropertyValueData => ((IIntegerPropertyValueData)apiPropertyValueData).Value.ToString(),  
            IOpticPropertyValueData => ((IOpticPropertyValueData)apiPropertyValueData).ToString(), 
            IRawPropertyValueData => Encoding.UTF8.GetString(((IRawPropertyValueData)apiPropertyValueData).Value),   
            IRtfPropertyValueData => ((IRtfPropertyValueData)apiPropertyValueData).Value,
            ISetPropertyValueData => string.Join(", ", ((ISetPropertyValueData)apiPropertyValueData).Values),
            IStringPropertyValueData => ((IStringPropertyValueData)apiPropertyValueData).Value,        
            ITablePropertyValueData => ((ITablePropertyValueData)apiPropertyValueData).Value.ToString(),
            _ => throw DataNotFoundException.Property()
        };

        return value;
    }
}
