/*
 * Provides create, read, update and delete operations on the links between concepts and their
 * property sources, working against the inherited Session object store. Every public method wraps
 * its work in Run. Methods that change data do the change inside Transaction as well. Those that
 * return a model assign it to a local variable inside the Transaction lambda and return it once
 * Transaction has finished. Lookups go through Session.Objects.Get with an identifier built from
 * the request. A missing object raises a DataNotFoundException, mostly through a factory that
 * names the kind of object not found. Link objects leave the class only as IConceptPropertySource
 * models made by ConceptPropertySourceMapper.
 */
using System;
using System.Linq;
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Properties;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.ConceptPropertySource;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using IConceptPropertySource = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Properties.IConceptPropertySource;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Properties
{
    public class ConceptPropertySourceRepository : Repository<IConceptPropertySource>, IConceptPropertySourceRepository
    {
        private readonly ILogger<ConceptPropertySourceRepository> _logger;

        /// <summary>
        /// The session is handed to the Repository base, and the methods below reach the object
        /// store through the inherited Session.
        /// </summary>
        public ConceptPropertySourceRepository(ILogger<ConceptPropertySourceRepository> logger, ISession session)
            : base(session)
        {
            _logger = logger;
        }

        /// <summary>
        /// Removes the link by asking its concept to delete the property source; the link object
        /// itself is not deleted directly. The link is resolved outside the transaction only to
        /// read the ids of its two ends, and both ends are fetched again by id inside Transaction
        /// before the deletion.
        /// </summary>
        public async Task DeleteAsync(IDeleteRequest request, CancellationToken cancellationToken = default)
        {
            await Run(() =>
                {
                    var conceptPropertySource = Session.Objects.Get<Welletec.Polynom.Api.IConceptPropertySource>(CreateApiIdentifier(request));
                    if (conceptPropertySource is null)
                        throw DataNotFoundException.ConceptPropertySource();

                    // Only the integer object ids are carried into the transaction, not the
                    // objects read above.
                    int conceptId = conceptPropertySource.Concept.ObjectId;
                    int propertySourceId = conceptPropertySource.PropertySource.ObjectId;

                    Transaction(Session, () =>
                    {
                        var concept = Session.Objects.Get<IConcept>(ApiObjectIdentifier.Create(conceptId, ObjectType.Concept));
                        if (concept is null)
                            throw DataNotFoundException.Concept();

                        // The property source is looked up with ObjectType.PropertyOwner as its
                        // object type, using the id read from the link's PropertySource.
                        var propertySource = Session.Objects.Get<IPropertySource>(ApiObjectIdentifier.Create(propertySourceId, ObjectType.PropertyOwner));
                        if (propertySource is null)
                            throw DataNotFoundException.PropertySource();

                        concept.DeletePropertySource(propertySource);
                    }, cancellationToken);

                }, cancellationToken
            );
        }

        /// <summary>
        /// Creating a property source on the concept from the definition also yields the link
        /// between them, which is then read back and mapped. Concept and definition are checked
        /// first, in that order, so a missing one throws before CreatePropertySource is called.
        /// </summary>
        public async Task<IConceptPropertySource> CreateAsync(ICreateConceptPropertySourceRequest request, CancellationToken cancellationToken)
        {
            return await Run(() =>
            {
                // Assigned inside the Transaction lambda and read after Transaction returns, so
                // the mapping sees the state right after creation.
                IConceptPropertySource iConceptPropertySource = null;
                Transaction(Session, () =>
                {
                    var concept = Session.Objects.Get<IConcept>(CreateApiIdentifier(request.Concept));
                    if (concept is null)
                        throw DataNotFoundException.Concept();

                    var propertyDefinition = Session.Objects.Get<IPropertyDefinition>(CreateApiIdentifier(request.PropertyDefinition));
                    if (propertyDefinition is null)
                        throw DataNotFoundException.PropertyDefinition();

                    var propertySource = concept.CreatePropertySource(propertyDefinition);
                    // A null result from CreatePropertySource is reported as a missing
                    // PropertySource.
                    if (propertySource is null)
                        throw DataNotFoundException.PropertySource();

                    // The new link is found through the concept by its property source rather than
                    // looked up by identifier.
                    Welletec.Polynom.Api.IConceptPropertySource? conceptPropertySource = concept.GetConceptPropertySource(propertySource);
                    if (conceptPropertySource is null)
                        throw DataNotFoundException.ConceptPropertySource();

                    iConceptPropertySource = ConceptPropertySourceMapper.ToConceptPropertySource(conceptPropertySource);
                }, cancellationToken);

                return iConceptPropertySource;
            }, cancellationToken);
        }

        /// <summary>
        /// Applies a partial update, writing each nullable request field only when it has a value,
        /// so omitted fields keep their stored values. Most boolean flags are also gated by a
        /// matching Enabled flag on the stored link, and when that flag is false the request value
        /// is dropped without any error. For example, IsHidden = true on a link whose
        /// IsHiddenEnabled is false leaves IsHidden unchanged, and the mapped link is still
        /// returned.
        /// </summary>
        public async Task<IConceptPropertySource> UpdateAsync(IUpdateConceptPropertySourceRequest request, CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                IConceptPropertySource? conceptPropertySource = null;
                Transaction(Session, () =>
                {
                    var conceptPropertySourceByUid = Session.Objects.Get<Welletec.Polynom.Api.IConceptPropertySource>(CreateApiIdentifier(request.ConceptPropertySource));
                    if (conceptPropertySourceByUid is null)
                        throw DataNotFoundException.ConceptPropertySource();

                    if (conceptPropertySourceByUid.IsMandatoryEnabled)
                    {
                        if (request.IsMandatory.HasValue)
                            conceptPropertySourceByUid.IsMandatory = request.IsMandatory.Value;
                    }
                    if (conceptPropertySourceByUid.IsHiddenEnabled)
                    {
                        if (request.IsHidden.HasValue)
                            conceptPropertySourceByUid.IsHidden = request.IsHidden.Value;
                    }
                    if (conceptPropertySourceByUid.IsSpecialEnabled)
                    {
                        if (request.IsSpecial.HasValue)
                            conceptPropertySourceByUid.IsSpecial = request.IsSpecial.Value;
                    }
                    if (conceptPropertySourceByUid.IsUniqueEnabled)
                    {
                        if (request.IsUnique.HasValue)
                            conceptPropertySourceByUid.IsUnique = request.IsUnique.Value;
                    }
                    if (conceptPropertySourceByUid.IsIndexableEnabled)
                    {
                        if (request.IsIndexable.HasValue)
                            conceptPropertySourceByUid.IsIndexable = request.IsIndexable.Value;
                    }
                    if (conceptPropertySourceByUid.IsDynamicEnabled)
                    {
                        if (request.IsDynamic.HasValue)
                            conceptPropertySourceByUid.IsDynamic = request.IsDynamic.Value;
                    }
                    if (conceptPropertySourceByUid.IsDisplayedForSelectionEnabled)
                    {
                        if (request.IsDisplayedForSelection.HasValue)
                            conceptPropertySourceByUid.IsDisplayedForSelection = request.IsDisplayedForSelection.Value;
                    }
                    if (conceptPropertySourceByUid.IsSetBeforeApplyingEnabled)
                    {
                        if (request.IsSetBeforeApplying.HasValue)
                            conceptPropertySourceByUid.IsSetBeforeApplying = request.IsSetBeforeApplying.Value;
                    }
                    if (conceptPropertySourceByUid.IsReadOnlyEnabled)
                    {
                        if (request.IsReadOnly.HasValue)
                            conceptPropertySourceByUid.IsReadOnly = request.IsReadOnly.Value;
                    }
                    // Position has no Enabled gate and is written whenever it is supplied.
                    if (request.Position.HasValue)
                        conceptPropertySourceByUid.Position = request.Position.Value;
                    if (conceptPropertySourceByUid.IsDefaultIfEmptyEnabled)
                    {
                        if (request.IsDefaultIfEmpty.HasValue)
                            conceptPropertySourceByUid.IsDefaultIfEmpty = request.IsDefaultIfEmpty.Value;
                    }
                    // DefaultMeasureUnit, DefaultPropertyValue and IsNameManuallySet are ungated
                    // like Position. The two object-valued fields are set to whatever Get returns
                    // for the identifiers in the request.
                    if (request.DefaultMeasureUnit.HasValue)
                        conceptPropertySourceByUid.DefaultMeasureUnit = Session.Objects.Get<Welletec.Polynom.Api.IMeasureUnit>(CreateApiIdentifier(request.DefaultMeasureUnit.Value));
                    if (request.DefaultPropertyValue.HasValue)
                        conceptPropertySourceByUid.DefaultPropertyValue = Session.Objects.Get<IPropertyValue>(CreateApiIdentifier(request.DefaultPropertyValue.Value));
                    if (request.IsNameManuallySet.HasValue)
                        conceptPropertySourceByUid.IsNameManuallySet = request.IsNameManuallySet.Value;

                    // Mapped inside the transaction after every change, so the returned model
                    // reflects the updated values.
                    conceptPropertySource = ConceptPropertySourceMapper.ToConceptPropertySource(conceptPropertySourceByUid);
                }, cancellationToken);

                return conceptPropertySource;
            }, cancellationToken);
        }

        /// <summary>
        /// Changes the display name through the link's own SetDisplayName call rather than through
        /// a property setter, then returns the link as mapped after that call.
        /// </summary>
        public async Task<IConceptPropertySource> SetDisplayNameAsync(ISetDisplayNameConceptPropertySourceRequest request, CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                IConceptPropertySource? conceptPropertySourceMapper = null;
                Transaction(Session, () =>
                {
                    var conceptPropertySourceById = Session.Objects.Get<Welletec.Polynom.Api.IConceptPropertySource>(CreateApiIdentifier(request.ConceptPropertySource));
                    if (conceptPropertySourceById is null)
                        throw DataNotFoundException.ConceptPropertySource();

                    conceptPropertySourceById.SetDisplayName(request.NewDisplayName);
                    conceptPropertySourceMapper = ConceptPropertySourceMapper.ToConceptPropertySource(conceptPropertySourceById);
                }, cancellationToken);

                return conceptPropertySourceMapper;
            }, cancellationToken);
        }

        /// <summary>
        /// Looks up directly by the absolute code string, without building an identifier. Although
        /// the return type is nullable, a missing link throws rather than returning null, as in the
        /// other getters of this class.
        /// </summary>
        public async Task<IConceptPropertySource?> GetConceptPropertySourceByAbsoluteCodeAsync(IGetByAbsoluteCodeRequest request, CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                var conceptPropertySource = Session.Objects.Get<Welletec.Polynom.Api.IConceptPropertySource>(request.AbsoluteCode);
                if (conceptPropertySource is null)
                    throw DataNotFoundException.ConceptPropertySource();

                return ConceptPropertySourceMapper.ToConceptPropertySource(conceptPropertySource);
            }, cancellationToken);
        }

        /// <summary>
        /// Resolves the concept first, and the code is then resolved through that concept's
        /// GetConceptPropertySource; a missing concept throws before the code is used.
        /// </summary>
        public async Task<IConceptPropertySource?> GetConceptPropertySourceByCodeAsync(IGetByCodeConceptPropertySourceRequest request, CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                var concept = Session.Objects.Get<Welletec.Polynom.Api.IConcept>(CreateApiIdentifier(request.Concept));
                if (concept is null)
                    throw DataNotFoundException.Concept();

                var conceptPropertySource = concept.GetConceptPropertySource(request.Code);
                // A missing link here raises a plain DataNotFoundException rather than the
                // ConceptPropertySource factory used by the other lookups.
                if (conceptPropertySource is null)
                    throw new DataNotFoundException();

                return ConceptPropertySourceMapper.ToConceptPropertySource(conceptPropertySource);
            }, cancellationToken);
        }

        public async Task<IConceptPropertySource?> GetConceptPropertySourceByUidAsync(IGetByUidRequest uid, CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                // Guid.Parse throws FormatException when Id is not a valid GUID and
                // ArgumentNullException when it is null. Neither is turned into a
                // DataNotFoundException here.
                var guid = Guid.Parse(uid.Id);
                var conceptPropertySource = Session.Objects.Get<Welletec.Polynom.Api.IConceptPropertySource>(guid);
                if (conceptPropertySource is null)
                    throw DataNotFoundException.ConceptPropertySource();

                return ConceptPropertySourceMapper.ToConceptPropertySource(conceptPropertySource);
            }, cancellationToken);
        }

        public async Task<IConceptPropertySource?> GetConceptPropertySourceByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                var conceptPropertySource = Session.Objects.Get<Welletec.Polynom.Api.IConceptPropertySource>(CreateApiIdentifier(request));
                if (conceptPropertySource is null)
                    throw DataNotFoundException.ConceptPropertySource();

                return ConceptPropertySourceMapper.ToConceptPropertySource(conceptPropertySource);
            }, cancellationToken);
        }

        /// <summary>
        /// Returns an empty list when the concept has no links, while a missing concept throws.
        /// ToList runs the mapping inside the Run lambda, so every link is mapped before the list
        /// is returned.
        /// </summary>
        public async Task<List<IConceptPropertySource>> GetConceptPropertySourcesByConceptIdAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                var concept = Session.Objects.Get<Welletec.Polynom.Api.IConcept>(CreateApiIdentifier(request));
                if (concept is null)
                    throw DataNotFoundException.Concept();

                return concept.ConceptPropertySources.Select(c => ConceptPropertySourceMapper.ToConceptPropertySource(c)).ToList();
            }, cancellationToken);
        }

        /// <summary>
        /// Returns the preview string from the stored link as it is. Nothing is changed, so no
        /// Transaction is used.
        /// </summary>
        public async Task<string> GetAutoGeneratedNamePreviewAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                var conceptPropertySource = Session.Objects.Get<Welletec.Polynom.Api.IConceptPropertySource>(CreateApiIdentifier(request));
                if (conceptPropertySource is null)
                    throw DataNotFoundException.ConceptPropertySource();

                return conceptPropertySource.GetAutoGeneratedNamePreview();
            }, cancellationToken);
        }

        /// <summary>
        /// Calls SetDefaultMeasureUnitForAllValues on the stored link inside Transaction and
        /// returns the link as mapped after that call.
        /// </summary>
        public async Task<IConceptPropertySource> SetDefaultMeasureUnitForAllValuesAsync(ISetDefaultMeasureUnitForAllValuesConceptPropertySourceRequest request, CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                IConceptPropertySource? conceptPropertySource = null;
                Transaction(Session, () =>
                {
                    var conceptPropertySourceByUid = Session.Objects.Get<Welletec.Polynom.Api.IConceptPropertySource>(CreateApiIdentifier(request.ConceptPropertySource));
                    if (conceptPropertySourceByUid is null)
                        throw DataNotFoundException.ConceptPropertySource();

                    conceptPropertySourceByUid.SetDefaultMeasureUnitForAllValues();
                    conceptPropertySource = ConceptPropertySourceMapper.ToConceptPropertySource(conceptPropertySourceByUid);
                }, cancellationToken);

                return conceptPropertySource;
            }, cancellationToken);
        }

        /// <summary>
        /// The link, the property owner and the formula must all exist, and they are checked in
        /// that order. When several are missing, the exception names the first one. The formula is
        /// then set on the link together with the given owner.
        /// </summary>
        public async Task<IConceptPropertySource?> SetFormulaAsync(ISetFormulaConceptPropertySourceRequest request, CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                IConceptPropertySource? conceptPropertySource = null;
                Transaction(Session, () =>
                {
                    var conceptPropertySourceByUid = Session.Objects.Get<Welletec.Polynom.Api.IConceptPropertySource>(CreateApiIdentifier(request.ConceptPropertySource));
                    if (conceptPropertySourceByUid is null)
                        throw DataNotFoundException.ConceptPropertySource();

                    var propertyOwner = Session.Objects.Get<IPropertyOwner>(CreateApiIdentifier(request.PropertyOwner));
                    if (propertyOwner is null)
                        throw DataNotFoundException.PropertyOwner();

                    var formulaById = Session.Objects.Get<Welletec.Polynom.Api.IFormula>(CreateApiIdentifier(request.Formula));
                    if (formulaById is null)
                        throw DataNotFoundException.Formula();

                    conceptPropertySourceByUid.SetFormula(propertyOwner, formulaById);
                    conceptPropertySource = ConceptPropertySourceMapper.ToConceptPropertySource(conceptPropertySourceByUid);
                }, cancellationToken);

                return conceptPropertySource;
            }, cancellationToken);
        }

        /// <summary>
        /// request.IsUnique chooses between two calls on the stored link: true calls
        /// SetIsUniqueAsync and false calls ResetIsUniqueAsync. Unlike UpdateAsync, this method
        /// does not consult IsUniqueEnabled.
        /// </summary>
        public async Task<IConceptPropertySource?> SetIsUniqueAsync(ISetIsUniqueConceptPropertySourceRequest request, CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                IConceptPropertySource? conceptPropertySource = null;
                Transaction(Session, () =>
                {
                    var conceptPropertySourceByUid = Session.Objects.Get<Welletec.Polynom.Api.IConceptPropertySource>(CreateApiIdentifier(request.ConceptPropertySource));
                    if (conceptPropertySourceByUid is null)
                        throw DataNotFoundException.ConceptPropertySource();

                    if (request.IsUnique)
                        conceptPropertySourceByUid.SetIsUniqueAsync();
                    else
                        conceptPropertySourceByUid.ResetIsUniqueAsync();

                    conceptPropertySource = ConceptPropertySourceMapper.ToConceptPropertySource(conceptPropertySourceByUid);
                }, cancellationToken);

                return conceptPropertySource;
            }, cancellationToken);
        }
    }
}
