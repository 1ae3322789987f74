/*
 * Reads formulas and formula appointments from the Polynom object session, maps them to web-API
 * models, and changes appointments inside transactions. Most reads go through the base-class Run
 * helper, and writes go through Repository.TransactionAsync on the same Session.
 * GetByFormulaAppointerAsync groups an appointer's formulas by contract, placing formulas on
 * nested properties under a nested item of their containing contract. OrderContracts and
 * OrderFormulas then sort those contracts and number their entries. AddToFormulaAppointerAsync
 * finishes by rebuilding that grouped list, and EvaluatePropertyAsync turns a typed formula result
 * into a string through GetPropertyValueDataValue.
 */
using System.Globalization;
using System.Text;
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Extensions;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Formula;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Formulas;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Localization.Resources;
using Microsoft.Extensions.Logging;
using IFormula = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Formulas.IFormula;
using IContractAppointedFormula = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Formulas.IContractAppointedFormula;
using ApiFormula = Welletec.Polynom.Api.IFormula;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Formulas;

/// <summary>
/// Репозиторий формул
/// </summary>
public class FormulaRepository
    : BaseRepository<IFormula>, IFormulaRepository
{
    public ILogger<FormulaRepository> Logger { get; }

    public FormulaRepository(ILogger<FormulaRepository> logger, ISession session)
        : base(session)
    {
        Logger = logger;
    }

    /// <inheritdoc cref="IFormulaRepository.GetByIdAsync"/>
    public override async Task<IFormula> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        // A null result from the base identifier lookup becomes an element-not-found exception, so
        // callers never receive null.
        var result = await GetByIdentifierAsync<ApiFormula>(request, FormulaMapper.ToFormula, cancellationToken);

        return result ?? throw DataNotFoundException.Element();
    }
    
    /// <inheritdoc cref="IFormulaRepository.GetByUidAsync"/>
    public async Task<IFormula> GetByUidAsync(IGetByUidRequest request, CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            // Guid.Parse throws if request.Id is null or not in a GUID format, before the session
            // is queried.
            var guid = Guid.Parse(request.Id);

            var formula = Session.Objects.Get<ApiFormula>(guid);

            if (formula is null)
            {
                throw new DataNotFoundException();
            }
        
            return FormulaMapper.ToFormula(formula);
        }, cancellationToken);
    }
    
    /// <inheritdoc cref="IFormulaRepository.GetByCodeAsync"/>
    public async Task<IFormula> GetByCodeAsync(IGetByCodeRequest request, CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            // A missing code raises a plain DataNotFoundException rather than one of the typed
            // factory variants used elsewhere.
            var formula = Session.Objects.GetByCode<ApiFormula>(request.Code);
            
            if (formula is null)
            {
                throw new DataNotFoundException();
            }
        
            return FormulaMapper.ToFormula(formula);
        }, cancellationToken);
    }

    /// <inheritdoc cref="IFormulaRepository.GetByFormulaAppointerAsync"/>
    public async Task<List<IContractAppointedFormula>> GetByFormulaAppointerAsync(IIdentifierRequest request, 
        CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            // The appointer must exist; its identifier is reused later by OrderContracts as a
            // concept appointer identifier.
            var formulaAppointer = Session.Objects.Get<IFormulaAppointer>(request.ToApiIdentifier())
                                   ?? throw DataNotFoundException.FormulaAppointer();

            var result = new List<IContractAppointedFormula>();
            // The result list is built incrementally, and each contract appears at most once
            // because entries are looked up by ObjectId before one is added.
            foreach (var apiAppointedFormula in formulaAppointer.AllAppointedFormulas)
            {
                var appointedFormula = AppointedFormulaMapper.ToAppointedFormula(apiAppointedFormula);

                // For an inherited concept property, the model's contract is replaced with the
                // owner contract of the underlying property source, where the property is actually
                // defined.
                var isContractFromOtherClass = apiAppointedFormula.FormulaTargetQualifier is IConceptPropertySource { IsInherited: true };
                if (isContractFromOtherClass)
                {
                    appointedFormula.FormulaTargetQualifier.Contract =
                        ContractMapper.ToContract(((IConceptPropertySource)apiAppointedFormula.FormulaTargetQualifier).PropertySource.OwnerContract);
                }
                
                var formulaAppointerClassifiableObject =  ClassifiableObjectMapper.ToClassifiableObject(apiAppointedFormula.FormulaAppointer);
                // The appointer is attached to the model only when it differs, by ObjectId or
                // TypeId, from the requested one. In that case it also gets an icon code.
                // Otherwise it keeps whatever AppointedFormulaMapper set.
                var isIdentifierIsNotEquals = formulaAppointerClassifiableObject.ObjectId != request.ObjectId ||
                                              formulaAppointerClassifiableObject.TypeId != request.TypeId;
                if (isIdentifierIsNotEquals)
                {
                    formulaAppointerClassifiableObject.IconCode = HaveIconMapper.GetIconCode(apiAppointedFormula.FormulaAppointer);
                    appointedFormula.FormulaAppointer = formulaAppointerClassifiableObject;
                }
                
                var target = apiAppointedFormula.FormulaTargetQualifier;
                // A formula on a nested property is grouped two levels deep: under the contract of
                // the containing item, then under a nested item for that containing item.
                if (target is INestedContractPropertySourceWrapper nestedFormula)
                {
                    // The contract entry is matched by ObjectId alone; TypeId is not compared
                    // here.
                    var contractAppointedformula = result.FirstOrDefault(x => x.ObjectId == nestedFormula.ContainingItem.Contract.ObjectId);
                    if (contractAppointedformula == null)
                    {
                        contractAppointedformula = ContractAppointedFormulaMapper.ToContractAppointedFormula(nestedFormula.ContainingItem.Contract);
                        result.Add(contractAppointedformula);
                    }

                    // The mapper may leave NestedItems null, so the list is created on first use.
                    if (contractAppointedformula.NestedItems == null)
                    {
                        contractAppointedformula.NestedItems = [];
                    }
                    
                    var nestedItem = contractAppointedformula.NestedItems.FirstOrDefault(x => x.ObjectId == nestedFormula.ContainingItem.ObjectId);
                    if (nestedItem is null)
                    {
                        nestedItem = NestedItemMapper.ToNestedItem(nestedFormula.ContainingItem);
                        // The nested item's type comes from the containing item's property
                        // definition.
                        nestedItem.Type = nestedFormula.ContainingItem.PropertySource.Definition.Type;
                        
                        contractAppointedformula.NestedItems.Add(nestedItem);
                    }
                    
                    // The formula's target type is overwritten with the nested item's own
                    // definition type, not the containing item's type.
                    appointedFormula.FormulaTargetQualifier.Type = nestedFormula.NestedItem.PropertySource.Definition.Type;
                    nestedItem.AppointedFormulas.Add(appointedFormula);
                }
                else
                {
                    // Grouping uses the session target's Contract, not the owner contract that may
                    // have been written into the model above for inherited properties.
                    var contractAppointedformula = result.FirstOrDefault(x => x.ObjectId == target.Contract.ObjectId);
                    if (contractAppointedformula == null)
                    {
                        contractAppointedformula = ContractAppointedFormulaMapper.ToContractAppointedFormula(target.Contract);
                        result.Add(contractAppointedformula);
                    }
                    
                    contractAppointedformula.AppointedFormulas.Add(appointedFormula);
                }
            }

            // The request identifier is passed as the concept appointer, so it must also resolve
            // to an IConceptAppointer or the whole call fails.
            return OrderContracts(request, result);
        }, cancellationToken);
    }

    /// <summary>
    /// Упорядочить формулы и нестед айтемы в договоре согласно порядку в ConceptPropertySource.ConceptPropertySources
    /// </summary>
    /// <param name="conceptAppointer">Назначенное понятие</param>
    /// <param name="notOrderContracts">Договора с AppointedFormulas и NestedItems</param> 
    /// <returns>Договора с упорядоченными AppointedFormulas и NestedItems</returns>
    /// <exception cref="DataNotFoundException">Назначенное понятие отсутствует</exception>
    private List<IContractAppointedFormula> OrderContracts(
        IIdentifiableObject conceptAppointer, 
        List<IContractAppointedFormula> notOrderContracts)
    {
        // The object is loaded by the same identifier as the formula appointer, this time as an
        // IConceptAppointer.
        var concept = Session.Objects.Get<IConceptAppointer>(conceptAppointer.ToApiIdentifier())
                      ?? throw DataNotFoundException.ConceptAppointer();
        
        var orderContracts = new List<IContractAppointedFormula>();
        // Contracts that match an appointed concept by ObjectId are moved into the result in the
        // appointer's concept order. SingleOrDefault cannot meet duplicates because the grouping
        // step keeps one entry per ObjectId.
        foreach (var appointedConcept in concept.AllAppointedConcepts)
        {
            var contract = notOrderContracts.SingleOrDefault(x => x.ObjectId == appointedConcept.Concept.ObjectId);
            if (contract != null)
            {
                orderContracts.Add(contract);
                // Removing from the caller's list leaves only the contracts that matched no
                // appointed concept.
                notOrderContracts.Remove(contract);
            }
        }
        
        // The remaining contracts are appended by name, ignoring case, with invariant culture. For
        // example, unmatched "beta" and "Alpha" follow all matched contracts as Alpha, then beta.
        var allContractsOrderedByName = notOrderContracts.OrderBy(x => x.Name, StringComparer.InvariantCultureIgnoreCase);
        orderContracts.AddRange(allContractsOrderedByName);

        foreach (var contractAppointedFormula in orderContracts)
        {
            OrderFormulas(contractAppointedFormula);
        }
        
        return orderContracts;
    }
    
    /// <summary>
    /// Упорядочить формулы и нестед айтемы в договоре согласно порядку в ConceptPropertySource.ConceptPropertySources
    /// </summary>
    /// <param name="contractAppointedFormula">Договор с AppointedFormulas и NestedItems</param> 
    /// <exception cref="DataNotFoundException">Назначенное понятие отсутствует</exception>
    private void OrderFormulas(IContractAppointedFormula contractAppointedFormula) 
    {
        // Each contract entry's identifier must resolve to an IConcept; its ConceptPropertySources
        // define the order.
        var concept = Session.Objects.Get<IConcept>(contractAppointedFormula.ToApiIdentifier())
                      ?? throw DataNotFoundException.Concept();

        // One counter numbers both direct formulas and nested items in a contract. For sources A
        // (formula), B (nested item), C (nothing), D (formula), the positions are A=0, B=1, D=2.
        // Unmatched sources consume no number.
        var position = 0;
        foreach (var conceptPropertySource in concept.ConceptPropertySources)
        {
            // Matching needs both ObjectId and type; the two enum types are compared through their
            // integer values. SingleOrDefault throws if two formulas match the same source.
            var appointedFormula = contractAppointedFormula.AppointedFormulas.SingleOrDefault(x =>
                x.FormulaTargetQualifier.ObjectId == conceptPropertySource.ObjectId && 
                (int)x.FormulaTargetQualifier.TypeId == (int)conceptPropertySource.ObjectType);
            
            if (appointedFormula != null)
            {
                appointedFormula.Position = position++;
            }
            else
            {
                // The null-conditional yields null when the contract has no nested items, so no
                // position is assigned.
                var nestedItem = contractAppointedFormula.NestedItems?.SingleOrDefault(x => 
                    x.ObjectId == conceptPropertySource.ObjectId &&
                    (int)x.TypeId == (int)conceptPropertySource.ObjectType);
            
                if (nestedItem != null)
                {
                    nestedItem.Position = position++;
                    
                    // Formulas inside a nested item do not use the shared counter. They copy the
                    // Position of the wrapper's NestedItem from the session.
                    foreach(var nestedWrapper in conceptPropertySource.NestedContractPropertySourceWrappers){
                        var formula = nestedItem.AppointedFormulas.SingleOrDefault(x => 
                            x.FormulaTargetQualifier.ObjectId == nestedWrapper.ObjectId && 
                            (int)x.FormulaTargetQualifier.TypeId == (int)nestedWrapper.ObjectType);
                        if (formula != null)
                        {
                            formula.Position = nestedWrapper.NestedItem.Position;
                        }
                    }
                }
            }
        }
    }

    /// <inheritdoc cref="IFormulaRepository.GetRecent"/>
    public async Task<List<IFormula>> GetRecent(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            // The target is loaded untyped, and the switch below chooses where its formula list
            // lives.
            var apiObject = Session.Objects.Get(request.ToApiIdentifier());

            var apiFormulas = apiObject switch
            {
                IConceptPropertySource property => property.PropertySource
                    .GetContractPropertySource(property.Contract)
                    .AllFormulas,
                INestedContractPropertySourceWrapper nestedProperty => nestedProperty.NestedItem.AllFormulas,
                ITablePropertyDefinitionColumn table => table.AllFormulas,
                null => throw DataNotFoundException.FormulaTargetQualifier(),
                _ => throw new DataNotFoundException("Целевое свойство формулы не преобразуется в ConceptPropertySource, NestedContractPropertySourceWrapper и tablePropertyDefinitionColumn")
            };

            // Formulas are mapped in the order AllFormulas yields them.
            return apiFormulas
                .Select(apiFormula => FormulaMapper.ToFormula(apiFormula))
                .ToList();
            
        }, cancellationToken);
    }


    /// <inheritdoc cref="IFormulaRepository.AddToFormulaAppointerAsync"/>
    public async Task<List<IContractAppointedFormula>> AddToFormulaAppointerAsync(
        IAddAppointedFormulaRequest request,
        CancellationToken cancellationToken = default)
    {
        // The add and the rebuilt grouping run in one transaction callback. The returned list is
        // produced after the new appointment is added.
        return await Repository.TransactionAsync(Session, () =>
        {
            var formulaAppointer = Session.Objects.Get<IFormulaAppointer>(request.FormulaAppointer.ToApiIdentifier())
                                   ?? throw DataNotFoundException.FormulaAppointer();

            var formulaTargetQualifier = Session.Objects.Get<IFormulaTargetQualifier>(request.FormulaTargetQualifier.ToApiIdentifier())
                                         ?? throw DataNotFoundException.FormulaTargetQualifier();

            // Table properties cannot receive a formula. This is checked before the formula
            // lookup, so a table target fails even when the formula identifier is invalid.
            if (formulaTargetQualifier is IConceptPropertySource conceptPropertySource
                && conceptPropertySource.GetPropertyDefinition().Type == PropertyType.Table)
            {
                throw new InvalidObjectTypeException(ErrorStrings.TablePropertyEvaluation);
            }
            
            var formula = Session.Objects.Get<ApiFormula>(request.Formula.ToApiIdentifier())
                          ?? throw DataNotFoundException.Formula();
            
            // Appointer, target and formula must all resolve before the appointment is created;
            // any missing one aborts without changes.
            formulaAppointer.AddAppointedFormula(formulaTargetQualifier, formula);
 
            // The full grouped and ordered list for the appointer is returned, with the same
            // ordering rules and failure cases as GetByFormulaAppointerAsync.
            return GetByFormulaAppointerAsync(request.FormulaAppointer.ToIdentifierRequest(), cancellationToken);
        }, cancellationToken);
    }


    /// <inheritdoc cref="IFormulaRepository.DeleteAsync"/>
    public async Task DeleteAsync(IDeleteRequest request, CancellationToken cancellationToken = default)
    {
        await Repository.TransactionAsync(Session, () =>
        {
            // The appointed formula is deleted inside a transaction; a missing identifier raises
            // the appointed-formula not-found exception.
            var apiAppointedFormula = Session.Objects.Get<IAppointedFormula>(request.ToApiIdentifier())
                              ?? throw DataNotFoundException.AppointedFormula();

            apiAppointedFormula.Delete();
        }, cancellationToken);
    }

    /// <inheritdoc cref="IFormulaRepository.EvaluatePropertyAsync"/>
    public async Task<string> EvaluatePropertyAsync(IEvaluatePropertyFormulaRequest request, CancellationToken cancellationToken)
    {
        // The formula, the property owner and the concept property source must all exist, each
        // with its own not-found exception.
        return await Repository.TransactionAsync(Session, () =>
        {
            var apiFormula = Session.Objects.Get<ApiFormula>(request.Formula.ToApiIdentifier())
                             ?? throw DataNotFoundException.Formula();
            
            var apiPropertyOwner = Session.Objects.Get<IPropertyOwner>(request.PropertyOwner.ToApiIdentifier())
                                   ?? throw DataNotFoundException.PropertyOwner();

            var apiConceptPropertySource = Session.Objects.Get<IConceptPropertySource>(request.ConceptPropertySource.ToApiIdentifier())
                                  ?? throw DataNotFoundException.ConceptPropertySource();

            // The owner's property for the given source is what the formula evaluates against.
            var property = apiPropertyOwner.GetProperty(apiConceptPropertySource, false);

            var apiPropertyValueData = apiFormula.Evaluate(property);
            
            return GetPropertyValueDataValue(apiPropertyValueData);
        }, cancellationToken);
    }

    /// <summary>
    /// Converts a typed evaluation result into one display string; the request fails for any value
    /// type not listed.
    /// </summary>
    private string GetPropertyValueDataValue(IPropertyValueData propertyValueData)
    {
        // The first matching arm wins. Byte-based values (binary, image, raw) are decoded as
        // UTF-8, and date and double use invariant culture, so 3.5 becomes "3.5" on any server
        // locale. Set values are joined with ", ", so {a, b} gives "a, b". Enum kinds take their
        // inner value or description.
        var value = propertyValueData switch
        {
            IBinaryPropertyValueData property => Encoding.UTF8.GetString(property.Value),
            IBooleanPropertyValueData property => property.Value.ToString(),
            IColorPropertyValueData property => property.Color.ToString(), 
            IDateTimePropertyValueData property => property.Value.ToString(CultureInfo.InvariantCulture),
            IDoublePropertyValueData property => property.Value.ToString(CultureInfo.InvariantCulture),
            IEnumBoolPropertyValueData property => property.Value.Value.ToString(),
            IEnumIntPropertyValueData property => property.Value.Value.ToString(),
            IEnumPropertyValueData property => property.Value,
            IEnumStringPropertyValueData property => property.Value.Value,
            IEnumWithDescriptionPropertyValueData property => property.Value.Description,
            IGuidPropertyValueData property => property.Value.ToString(),
            IImagePropertyValueData property => Encoding.UTF8.GetString(property.Value),
            IIntegerPropertyValueData property => property.Value.ToString(),
            IOpticPropertyValueData property => property.ToString(),
            IRawPropertyValueData property => Encoding.UTF8.GetString(property.Value),
            IRtfPropertyValueData property => property.Value,
            ISetPropertyValueData property => string.Join(", ", property.Values),
            IStringPropertyValueData property => property.Value,
            ITablePropertyValueData property => property.Value.ToString(),
            _ => throw DataNotFoundException.Property()
        };

        return value;
    }
    
}
