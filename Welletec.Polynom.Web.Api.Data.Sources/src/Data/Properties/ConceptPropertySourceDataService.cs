/*
 * Serves concept property sources (the link between a concept and one of its property sources) to
 * the web API by looking them up in the session, changing them, and turning each one into the
 * client-side shape with ToConceptPropertySource(null). Every write method does its lookups and
 * changes inside a lambda passed to the base class's BackgroundTransaction. It captures the
 * converted result in a local variable and reads that variable after BackgroundTransaction
 * returns. Read methods call Session.Objects.Get directly, with no transaction. An object that
 * cannot be found makes the method throw a DataNotFoundException.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using ApiObjectIdentifier = Welletec.Polynom.Wrapper.FullMdm.Classes.ApiObjectIdentifier;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using IConceptPropertySource = Welletec.Polynom.Web.Api.Client.Interfaces.IConceptPropertySource;
using ApiConceptPropertySource = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConceptPropertySource;
using IConcept = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConcept;
using IFormula = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFormula;
using IMeasureUnit = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IMeasureUnit;
using IPropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyDefinition;
using IPropertySource = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertySource;
using IPropertyValue = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyValue;


namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Properties;

/// <summary>
/// Inherits Session and BackgroundTransaction from DataService, and all lookups and transactions in
/// this class go through them.
/// </summary>
public class ConceptPropertySourceDataService : DataService<IConceptPropertySource>, IConceptPropertySourceDataService
{
    private readonly ILogger<ConceptPropertySourceDataService> _logger;


    /// <summary>
    /// The session goes to the base constructor, which exposes it as the Session property that
    /// every method uses.
    /// </summary>
    public ConceptPropertySourceDataService(ILogger<ConceptPropertySourceDataService> logger, ISession session) : base(session)
    {
        _logger = logger;
    }


    /// <summary>
    /// Resolves the link outside the transaction only to read its concept and property source ids.
    /// It then reloads both objects inside the transaction and removes the property source through
    /// the concept, not through the link object.
    /// </summary>
    public async Task DeleteAsync(IDeleteRequest request, CancellationToken cancellationToken = default)
    {
        // The await finishes at once, so the whole method runs synchronously on the caller's
        // thread; it is there only so the method can be declared async.
        await Task.CompletedTask;

        var conceptPropertySourceToDelete = Session.Objects.Get<ApiConceptPropertySource>(request.ToApiIdentifier());

        if (conceptPropertySourceToDelete is null)
        {
            throw DataNotFoundException.ConceptPropertySource();
        }


        // Only the ObjectId values go into the lambda. Inside, they are turned back into
        // identifiers with an explicit ObjectType, so the objects are fetched again within the
        // transaction.
        var conceptId = conceptPropertySourceToDelete.Concept.ObjectId;

        var propertySourceId = conceptPropertySourceToDelete.PropertySource.ObjectId;


        BackgroundTransaction(Session, () =>
        {
            // The concept or property source can still be missing at this point even though the
            // link existed a moment ago, so each one gets its own not-found check.
            var conceptToUpdate = Session.Objects.Get<IConcept>(ApiObjectIdentifier.Create(conceptId, ObjectType.Concept));

            if (conceptToUpdate is null)
            {
                throw DataNotFoundException.Concept();
            }

            var propertySource = Session.Objects.Get<IPropertySource>(ApiObjectIdentifier.Create(propertySourceId, ObjectType.PropertySource));

            if (propertySource is null)
            {
                throw DataNotFoundException.PropertySource();
            }

            conceptToUpdate.DeletePropertySource(propertySource);
        }, cancellationToken);
    }


    /// <summary>
    /// Needs an existing concept and property definition. The concept creates a property source
    /// from the definition, and the method then asks the concept for the link that resulted. A null
    /// at any of the four steps throws the matching not-found exception.
    /// </summary>
    public async Task<IConceptPropertySource> CreateAsync(ICreateConceptPropertySourceRequest request, CancellationToken cancellationToken)
    {
        await Task.CompletedTask;


        // Stays null unless the lambda reaches its final assignment; it is declared outside so the
        // value can leave the transaction body.
        IConceptPropertySource? conceptPropertySource = null;


        BackgroundTransaction(Session, () =>
        {
            var concept = Session.Objects.Get<IConcept>(request.Concept.ToApiIdentifier());

            if (concept is null)
            {
                throw DataNotFoundException.Concept();
            }


            var propertyDefinition = Session.Objects.Get<IPropertyDefinition>(request.PropertyDefinition.ToApiIdentifier());

            if (propertyDefinition is null)
            {
                throw DataNotFoundException.PropertyDefinition();
            }


            // A null result here is reported as a missing property source, the same exception a
            // failed lookup gives.
            var propertySource = concept.CreatePropertySource(propertyDefinition);

            if (propertySource is null)
            {
                throw DataNotFoundException.PropertySource();
            }


            // The link is read back from the concept by property source; creating the property
            // source does not hand it back directly.
            var conceptPropertySourceNative = concept.GetConceptPropertySource(propertySource);

            if (conceptPropertySourceNative is null)
            {
                throw DataNotFoundException.ConceptPropertySource();
            }


            conceptPropertySource = conceptPropertySourceNative.ToConceptPropertySource(null);
        }, cancellationToken);


        return conceptPropertySource;
    }


    /// <summary>
    /// Applies a partial update. A request field changes the entity only when it HasValue, and most
    /// flags also need the entity's matching Enabled property to be true. For example, IsHidden =
    /// true with IsHiddenEnabled false leaves IsHidden unchanged and raises no error.
    /// </summary>
    public async Task<IConceptPropertySource> UpdateAsync(IUpdateConceptPropertySourceRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;


        IConceptPropertySource? conceptPropertySource = null;


        BackgroundTransaction(Session, () =>
        {
            var conceptPropertySourceToUpdate = Session.Objects.Get<ApiConceptPropertySource>(request.ConceptPropertySource.ToApiIdentifier());

            if (conceptPropertySourceToUpdate is null)
            {
                throw DataNotFoundException.ConceptPropertySource();
            }


            // The gating pattern repeats for each flag: a disabled flag is skipped silently,
            // whatever the request says.
            if (conceptPropertySourceToUpdate.IsMandatoryEnabled)
            {
                if (request.IsMandatory.HasValue)
                {
                    conceptPropertySourceToUpdate.IsMandatory = request.IsMandatory.Value;
                }
            }


            if (conceptPropertySourceToUpdate.IsHiddenEnabled)
            {
                if (request.IsHidden.HasValue)
                {
                    conceptPropertySourceToUpdate.IsHidden = request.IsHidden.Value;
                }
            }


            if (conceptPropertySourceToUpdate.IsSpecialEnabled)
            {
                if (request.IsSpecial.HasValue)
                {
                    conceptPropertySourceToUpdate.IsSpecial = request.IsSpecial.Value;
                }
            }


            if (conceptPropertySourceToUpdate.IsUniqueEnabled)
            {
                if (request.IsUnique.HasValue)
                {
                    conceptPropertySourceToUpdate.IsUnique = request.IsUnique.Value;
                }
            }


            if (conceptPropertySourceToUpdate.IsIndexableEnabled)
            {
                if (request.IsIndexable.HasValue)
                {
                    conceptPropertySourceToUpdate.IsIndexable = request.IsIndexable.Value;
                }
            }


            if (conceptPropertySourceToUpdate.IsDynamicEnabled)
            {
                if (request.IsDynamic.HasValue)
                {
                    conceptPropertySourceToUpdate.IsDynamic = request.IsDynamic.Value;
                }
            }


            if (conceptPropertySourceToUpdate.IsDisplayedForSelectionEnabled)
            {
                if (request.IsDisplayedForSelection.HasValue)
                {
                    conceptPropertySourceToUpdate.IsDisplayedForSelection = request.IsDisplayedForSelection.Value;
                }
            }


            if (conceptPropertySourceToUpdate.IsSetBeforeApplyingEnabled)
            {
                if (request.IsSetBeforeApplying.HasValue)
                {
                    conceptPropertySourceToUpdate.IsSetBeforeApplying = request.IsSetBeforeApplying.Value;
                }
            }


            if (conceptPropertySourceToUpdate.IsReadOnlyEnabled)
            {
                if (request.IsReadOnly.HasValue)
                {
                    conceptPropertySourceToUpdate.IsReadOnly = request.IsReadOnly.Value;
                }
            }


            // Position has no Enabled gate, so any value given is always applied.
            if (request.Position.HasValue)
            {
                conceptPropertySourceToUpdate.Position = request.Position.Value;
            }


            if (conceptPropertySourceToUpdate.IsDefaultIfEmptyEnabled)
            {
                if (request.IsDefaultIfEmpty.HasValue)
                {
                    conceptPropertySourceToUpdate.IsDefaultIfEmpty = request.IsDefaultIfEmpty.Value;
                }
            }

            // The measure unit and default value are looked up by identifier and assigned as
            // returned, with no not-found check, unlike the lookups elsewhere in this class.
            if (request.DefaultMeasureUnit.HasValue)
            {
                conceptPropertySourceToUpdate.DefaultMeasureUnit = Session.Objects.Get<IMeasureUnit>(request.DefaultMeasureUnit.Value.ToApiIdentifier());
            }

            if (request.DefaultPropertyValue.HasValue)
            {
                conceptPropertySourceToUpdate.DefaultPropertyValue = Session.Objects.Get<IPropertyValue>(request.DefaultPropertyValue.Value.ToApiIdentifier());
            }


            if (conceptPropertySourceToUpdate.IsUsedInModelFamiliesDefaultEnabled)
            {
                if (request.IsUsedInModelFamiliesDefault.HasValue)
                {
                    conceptPropertySourceToUpdate.IsUsedInModelFamiliesDefault = request.IsUsedInModelFamiliesDefault.Value;
                }
            }


            // IsNameManuallySet is also ungated.
            if (request.IsNameManuallySet.HasValue)
            {
                conceptPropertySourceToUpdate.IsNameManuallySet = request.IsNameManuallySet.Value;
            }


            // Conversion happens after every assignment, so the returned object shows the state
            // after this update.
            conceptPropertySource = conceptPropertySourceToUpdate.ToConceptPropertySource(null);
        }, cancellationToken);


        return conceptPropertySource;
    }


    /// <summary>
    /// Resolves the link inside a transaction, passes the new display name to the entity as it is,
    /// and returns the converted result.
    /// </summary>
    public async Task<IConceptPropertySource> SetDisplayNameAsync(ISetDisplayNameConceptPropertySourceRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        IConceptPropertySource? conceptPropertySource = null;


        BackgroundTransaction(Session, () =>
        {
            var conceptPropertySourceToSet = Session.Objects.Get<ApiConceptPropertySource>(request.ConceptPropertySource.ToApiIdentifier());

            if (conceptPropertySourceToSet is null)
            {
                throw DataNotFoundException.ConceptPropertySource();
            }


            conceptPropertySourceToSet.SetDisplayName(request.NewDisplayName);


            conceptPropertySource = conceptPropertySourceToSet.ToConceptPropertySource(null);
        }, cancellationToken);


        return conceptPropertySource;
    }


    /// <summary>
    /// The absolute code is handed straight to a Get overload, so no concept has to be resolved
    /// first.
    /// </summary>
    public async Task<IConceptPropertySource> GetConceptPropertySourceByAbsoluteCodeAsync(IGetByAbsoluteCodeRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;


        var conceptPropertySource = Session.Objects.Get<ApiConceptPropertySource>(request.AbsoluteCode);

        if (conceptPropertySource is null)
        {
            throw DataNotFoundException.ConceptPropertySource();
        }


        return conceptPropertySource.ToConceptPropertySource(null);
    }


    /// <summary>
    /// The code is looked up within one concept, so the concept must exist first.
    /// </summary>
    public async Task<IConceptPropertySource> GetConceptPropertySourceByCodeAsync(IGetByCodeConceptPropertySourceRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;


        var conceptToGetConceptPropertySource = Session.Objects.Get<IConcept>(request.Concept.ToApiIdentifier());

        if (conceptToGetConceptPropertySource is null)
        {
            throw DataNotFoundException.Concept();
        }


        var conceptPropertySource = conceptToGetConceptPropertySource.GetConceptPropertySource(request.Code);

        if (conceptPropertySource is null)
        {
            // This path throws a plain DataNotFoundException rather than the ConceptPropertySource
            // factory used by the other lookups.
            throw new DataNotFoundException();
        }


        return conceptPropertySource.ToConceptPropertySource(null);
    }


    /// <summary>
    /// The id must be a valid GUID string. Guid.Parse throws FormatException on a malformed value,
    /// and ArgumentNullException on null, before any session lookup happens.
    /// </summary>
    public async Task<IConceptPropertySource> GetConceptPropertySourceByUidAsync(IGetByUidRequest uid, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;


        var guid = Guid.Parse(uid.Id);

        var conceptPropertySource = Session.Objects.Get<ApiConceptPropertySource>(guid);

        if (conceptPropertySource is null)
        {
            throw DataNotFoundException.ConceptPropertySource();
        }


        return conceptPropertySource.ToConceptPropertySource(null);
    }


    /// <summary>
    /// Resolves by the request's API identifier; no transaction is opened for this read.
    /// </summary>
    public async Task<IConceptPropertySource> GetConceptPropertySourceByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;


        var conceptPropertySource = Session.Objects.Get<ApiConceptPropertySource>(request.ToApiIdentifier());

        if (conceptPropertySource is null)
        {
            throw DataNotFoundException.ConceptPropertySource();
        }


        return conceptPropertySource.ToConceptPropertySource(null);
    }


    /// <summary>
    /// Converts every link of the concept, in the order that ConceptPropertySources enumerates
    /// them. A concept with no links gives an empty list, while a missing concept throws.
    /// </summary>
    public async Task<List<IConceptPropertySource>> GetConceptPropertySourcesByConceptIdAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;


        var conceptToGetConceptPropertySources = Session.Objects.Get<IConcept>(request.ToApiIdentifier());

        if (conceptToGetConceptPropertySources is null)
        {
            throw DataNotFoundException.Concept();
        }


        var conceptPropertySourcesRead = conceptToGetConceptPropertySources.ConceptPropertySources;

        var conceptPropertySources = new List<IConceptPropertySource>();

        foreach (var conceptPropertySourceRead in conceptPropertySourcesRead)
        {
            var groupPropertyValue = conceptPropertySourceRead.ToConceptPropertySource(null);
            conceptPropertySources.Add(groupPropertyValue);
        }


        return conceptPropertySources;
    }


    /// <summary>
    /// A read-only query that returns the name the entity would generate, without opening a
    /// transaction or changing anything.
    /// </summary>
    public async Task<string> GetAutoGeneratedNamePreviewAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;


        var conceptPropertySourceToGetAutoGeneratedNamePreview = Session.Objects.Get<ApiConceptPropertySource>(request.ToApiIdentifier());

        if (conceptPropertySourceToGetAutoGeneratedNamePreview is null)
        {
            throw DataNotFoundException.ConceptPropertySource();
        }


        var autoGeneratedNamePreview = conceptPropertySourceToGetAutoGeneratedNamePreview.GetAutoGeneratedNamePreview();


        return autoGeneratedNamePreview;
    }


    /// <summary>
    /// Resolves the link and calls SetDefaultMeasureUnitForAllValues, which takes no arguments. It
    /// returns the link converted after that call.
    /// </summary>
    public async Task<IConceptPropertySource> SetDefaultMeasureUnitForAllValuesAsync(ISetDefaultMeasureUnitForAllValuesConceptPropertySourceRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;


        IConceptPropertySource? conceptPropertySource = null;


        BackgroundTransaction(Session, () =>
        {
            var conceptPropertySourceToSetDefaultMeasureUnitForAllValues = Session.Objects.Get<ApiConceptPropertySource>(request.ConceptPropertySource.ToApiIdentifier());

            if (conceptPropertySourceToSetDefaultMeasureUnitForAllValues is null)
            {
                throw DataNotFoundException.ConceptPropertySource();
            }


            conceptPropertySourceToSetDefaultMeasureUnitForAllValues.SetDefaultMeasureUnitForAllValues();


            conceptPropertySource = conceptPropertySourceToSetDefaultMeasureUnitForAllValues.ToConceptPropertySource(null);
        }, cancellationToken);


        return conceptPropertySource;
    }


    /// <summary>
    /// Needs three objects: the link, a property owner and a formula, checked in that order. The
    /// first one missing decides which exception is thrown. The owner and formula are passed
    /// together to SetFormula.
    /// </summary>
    public async Task<IConceptPropertySource> SetFormulaAsync(ISetFormulaConceptPropertySourceRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;


        IConceptPropertySource? conceptPropertySource = null;


        BackgroundTransaction(Session, () =>
        {
            var conceptPropertySourceToSetFormula = Session.Objects.Get<ApiConceptPropertySource>(request.ConceptPropertySource.ToApiIdentifier());

            if (conceptPropertySourceToSetFormula is null)
            {
                throw DataNotFoundException.ConceptPropertySource();
            }


            var propertyOwner = Session.Objects.Get<IPropertyOwner>(request.PropertyOwner.ToApiIdentifier());

            if (propertyOwner is null)
            {
                throw DataNotFoundException.PropertyOwner();
            }


            var formula = Session.Objects.Get<IFormula>(request.Formula.ToApiIdentifier());

            if (formula is null)
            {
                throw DataNotFoundException.Formula();
            }


            conceptPropertySourceToSetFormula.SetFormula(propertyOwner, formula);


            conceptPropertySource = conceptPropertySourceToSetFormula.ToConceptPropertySource(null);
        }, cancellationToken);


        return conceptPropertySource;
    }


    /// <summary>
    /// Here IsUnique is a required bool that picks between SetIsUniqueAsync and ResetIsUniqueAsync.
    /// Unlike UpdateAsync, this path does not check IsUniqueEnabled first.
    /// </summary>
    public async Task<IConceptPropertySource> SetIsUniqueAsync(ISetIsUniqueConceptPropertySourceRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;


        IConceptPropertySource? conceptPropertySource = null;


        BackgroundTransaction(Session, () =>
        {
            var conceptPropertySourceToSetIsUnique = Session.Objects.Get<ApiConceptPropertySource>(request.ConceptPropertySource.ToApiIdentifier());

            if (conceptPropertySourceToSetIsUnique is null)
            {
                throw DataNotFoundException.ConceptPropertySource();
            }


            if (request.IsUnique)
            {
                conceptPropertySourceToSetIsUnique.SetIsUniqueAsync();
            }
            else
            {
                conceptPropertySourceToSetIsUnique.ResetIsUniqueAsync();
            }


            // Conversion follows the set or reset call, so the result shows the uniqueness state
            // after the change.
            conceptPropertySource = conceptPropertySourceToSetIsUnique.ToConceptPropertySource(null);
        }, cancellationToken);


        return conceptPropertySource;
    }
}
