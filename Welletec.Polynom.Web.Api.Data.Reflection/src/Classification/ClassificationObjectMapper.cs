using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Localization.Resources;
using System;
using System.Collections.Generic;
using IDocument = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocument;
using IDocumentCatalog = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocumentCatalog;
using IDocumentGroup = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocumentGroup;
using IElement = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement;
using IReference = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IReference;
using IViewpoint = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IViewpoint;
using IViewpointCatalog = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IViewpointCatalog;
using IViewpointGroup = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IViewpointGroup;
using ApiObjectType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;

/// <summary>
/// Extension methods that turn catalogue API objects into IClassificationObject records. Each
/// overload fills in the same fields in the same order: classifiable data, applicability,
/// identifiers, icon, write access, path, linked entity and access right.
/// </summary>
public static class ClassificationObjectMapper
{
    /// <summary>
    /// This is a fixed display name for the synthetic "all reference books" record. It is not taken
    /// from the localization resources.
    /// </summary>
    private const string AllStandardReferencesName = "Все справочники";

    /// <summary>
    /// Маппинг экземпляра интерфейса <see cref="IApiObject"/> в экземпляр интерфейса <see cref="IClassificationObject"/>.
    /// </summary>
    /// <param name="source">Экземпляр интерфейса <see cref="IApiObject"/>, свойства которого необходимо скопировать.</param>
    /// <returns>Экземпляр интерфейса <see cref="IClassificationObject"/>.</returns>
    public static IClassificationObject ToClassificationObject(this IApiObject source)
    {
        // A null source gives an empty record rather than null. Most typed overloads below return
        // null instead, so callers get different empty results depending on which overload binds
        // at compile time.
        if (source == null)
            return new ClassificationObject();
        // The "all reference books" record has no source item to map from, so it is built
        // directly: it is always editable, has an empty path and uses the fixed name. The cast to
        // IdentifiableObjectType relies on the two enums sharing the numeric value for this
        // member.
        if (source.ObjectType == ApiObjectType.AllStandardReferences)
            return new ClassificationObject
            {
                ObjectId = source.ObjectId,
                TypeId = (IdentifiableObjectType)source.ObjectType,
                Applicability = Applicability.Editable,
                Entity = source.ToIdentifiableObject(),
                Path = new List<Plugins.Contracts.Interfaces.Models.Base.INamedObject>(),
                Name = AllStandardReferencesName
            };
        // Arms are tested top to bottom, so a source that implements several of the listed
        // interfaces takes the first matching arm; reordering them can change which overload runs.
        // Types not listed here, including IPropertyOwner and IBaseGroup, fall through to the
        // exception even though overloads exist for them.
        return source switch
        {
            IReference reference => reference.ToClassificationObject(),
            ICatalog catalog => catalog.ToClassificationObject(),
            IGroup group => group.ToClassificationObject(),
            IElement element => element.ToClassificationObject(),
            IDocumentCatalog documentCatalog => documentCatalog.ToClassificationObject(),
            IDocumentGroup documentGroup => documentGroup.ToClassificationObject(),
            IDocument document => document.ToClassificationObject(),
            IViewpointCatalog viewpointCatalog => viewpointCatalog.ToClassificationObject(),
            IViewpointGroup viewpointGroup => viewpointGroup.ToClassificationObject(),
            IViewpoint viewpoint => viewpoint.ToClassificationObject(),
            IMultiCatalogedItem multiCatalogedItem => multiCatalogedItem.ToClassificationObject(),
            _ => throw new ArgumentOutOfRangeException(ErrorStrings.IdentifierDoesNotClassificationBelongToTheObject)
        } ?? throw new NullReferenceException("Ошибка отражения.");
    }

    /// <summary>
    /// Маппинг экземпляра интерфейса <see cref="IMultiCatalogedItem"/> в экземпляр интерфейса <see cref="IClassificationObject"/>.
    /// </summary>
    /// <param name="source">Экземпляр интерфейса <see cref="IMultiCatalogedItem"/>, свойства которого необходимо скопировать.</param>
    /// <returns>Экземпляр интерфейса <see cref="IClassificationObject"/>.</returns>
    public static IClassificationObject ToClassificationObject(this IMultiCatalogedItem source)
    {
        // A null multi-catalogued item gives null. When called through the IApiObject dispatcher,
        // that null would raise the reflection error instead.
        if (source == null)
            return null;

        var result = new ClassificationObject();
        ClassifiableObjectMapper.Map(result, source);
        // A multi-catalogued item is shown under its owning object, so the name and the linked
        // entity come from GroupPropertyOwner, not from the item itself. A null owner throws when
        // the name is read.
        var groupPropertyOwner = source.GroupPropertyOwner;
        // The explicit casts choose which Map overload runs; changing a cast changes which source
        // members fill the record.
        HaveApplicabilityMapper.Map((IHaveApplicability)result, (IApiObject)source);
        HaveIdMapper.Map(result, source);
        HaveIconMapper.Map((IHaveIcon)result, (IApiObject)source);
        HaveWriteAccessMapper.Map(result, source);
        result.Name = groupPropertyOwner.Name;
        // The path is the multi-group's own path with the multi-group appended as the last entry.
        // For example, a path of [catalogue] for group G becomes [catalogue, G]. The Add call
        // needs the list from GetPath to be mutable.
        result.Path = PathMapper.GetPath(source.MultiGroup);
        result.Path.Add(source.MultiGroup.ToNamedObject());
        result.Entity = groupPropertyOwner.ToIdentifiableObject();
        // The access right is read from the item itself, while the entity comes from its owner, so
        // the two can refer to different objects.
        result.AccessRight = source.GetAccessRight();
        return result;
    }

    /// <summary>
    /// Маппинг экземпляра интерфейса <see cref="IPropertyOwner"/> в экземпляр интерфейса <see cref="IClassificationObject"/>.
    /// </summary>
    /// <param name="source">Экземпляр интерфейса <see cref="IPropertyOwner"/>, свойства которого необходимо скопировать.</param>
    /// <returns>Экземпляр интерфейса <see cref="IClassificationObject"/>.</returns>
    public static IClassificationObject ToClassificationObject(this IPropertyOwner source)
    {
        // This overload is not reached from the IApiObject dispatcher. It is used only when the
        // static type at the call site is IPropertyOwner.
        if (source == null)
            return null;

        var result = new ClassificationObject();
        ClassifiableObjectMapper.Map(result, source);
        HaveApplicabilityMapper.Map((IHaveApplicability)result, (IApiObject)source);
        HaveIdMapper.Map(result, source);
        HaveIconMapper.Map((IHaveIcon)result, (IApiObject)source);
        HaveWriteAccessMapper.Map(result, source);
        // The path is assigned after the mappers above have run, so whatever value those mappers
        // left in it is replaced here.
        result.Path = PathMapper.GetPath(source);
        result.Entity = source.ToIdentifiableObject();
        result.AccessRight = source.GetAccessRight();
        return result;
    }

    /// <summary>
    /// Маппинг экземпляра интерфейса <see cref="IReference"/> в экземпляр интерфейса <see cref="IClassificationObject"/>.
    /// </summary>
    /// <param name="source">Экземпляр интерфейса <see cref="IReference"/>, свойства которого необходимо скопировать.</param>
    /// <returns>Экземпляр интерфейса <see cref="IClassificationObject"/>.</returns>
    public static IClassificationObject ToClassificationObject(this IReference source)
    {
        // A null reference gives null. Only the IApiObject, IElement and IBaseGroup overloads give
        // an empty record for null input.
        if (source == null)
            return null;

        var result = new ClassificationObject();
        ClassifiableObjectMapper.Map(result, source);
        HaveApplicabilityMapper.Map((IHaveApplicability)result, (IApiObject)source);
        HaveIdMapper.Map(result, source);
        // References, catalogues, groups, document groups and viewpoint groups take their icon
        // through IAbleToHaveIcon. The remaining types use the IApiObject overload.
        HaveIconMapper.Map((IHaveIcon)result, (IAbleToHaveIcon)source);
        HaveWriteAccessMapper.Map(result, source);
        result.Path = PathMapper.GetPath(source);
        result.Entity = source.ToIdentifiableObject();
        result.AccessRight = source.GetAccessRight();
        return result;
    }

    /// <summary>
    /// Маппинг экземпляра интерфейса <see cref="ICatalog"/> в экземпляр интерфейса <see cref="IClassificationObject"/>.
    /// </summary>
    /// <param name="source">Экземпляр интерфейса <see cref="ICatalog"/>, свойства которого необходимо скопировать.</param>
    /// <returns>Экземпляр интерфейса <see cref="IClassificationObject"/>.</returns>
    public static IClassificationObject ToClassificationObject(this ICatalog source)
    {
        if (source == null)
            return null;

        var result = new ClassificationObject();
        ClassifiableObjectMapper.Map(result, source);
        HaveApplicabilityMapper.Map((IHaveApplicability)result, (IApiObject)source);
        HaveIdMapper.Map(result, source);
        HaveIconMapper.Map((IHaveIcon)result, (IAbleToHaveIcon)source);
        HaveWriteAccessMapper.Map(result, source);
        result.Path = PathMapper.GetPath(source);
        result.Entity = source.ToIdentifiableObject();
        result.AccessRight = source.GetAccessRight();
        return result;
    }

    /// <summary>
    /// Маппинг экземпляра интерфейса <see cref="IGroup"/> в экземпляр интерфейса <see cref="IClassificationObject"/>.
    /// </summary>
    /// <param name="source">Экземпляр интерфейса <see cref="IGroup"/>, свойства которого необходимо скопировать.</param>
    /// <returns>Экземпляр интерфейса <see cref="IClassificationObject"/>.</returns>
    public static IClassificationObject ToClassificationObject(this IGroup source)
    {
        if (source == null)
            return null;

        var result = new ClassificationObject();
        ClassifiableObjectMapper.Map(result, source);
        // Groups, elements and documents pass the source as IApplicableApiObject, while the other
        // types pass IApiObject. Keep this cast if applicability for groups must come from that
        // overload.
        HaveApplicabilityMapper.Map((IHaveApplicability)result, (IApplicableApiObject)source);
        HaveIdMapper.Map(result, source);
        HaveIconMapper.Map((IHaveIcon)result, (IAbleToHaveIcon)source);
        HaveWriteAccessMapper.Map(result, source);
        result.Path = PathMapper.GetPath(source);
        result.Entity = source.ToIdentifiableObject();
        result.AccessRight = source.GetAccessRight();
        return result;
    }

    /// <summary>
    /// Маппинг экземпляра интерфейса <see cref="IElement"/> в экземпляр интерфейса <see cref="IClassificationObject"/>.
    /// </summary>
    /// <param name="source">Экземпляр интерфейса <see cref="IElement"/>, свойства которого необходимо скопировать.</param>
    /// <returns>Экземпляр интерфейса <see cref="IClassificationObject"/>.</returns>
    public static IClassificationObject ToClassificationObject(this IElement source)
    {
        // Unlike most overloads in this class, a null element gives an empty record rather than
        // null. Because of this, the ?? guard in the dispatcher never fires for elements.
        if (source == null)
            return new ClassificationObject();

        var result = new ClassificationObject();
        ClassifiableObjectMapper.Map(result, source);
        HaveApplicabilityMapper.Map((IHaveApplicability)result, (IApplicableApiObject)source);
        HaveIdMapper.Map(result, source);
        HaveIconMapper.Map((IHaveIcon)result, (IApiObject)source);
        HaveWriteAccessMapper.Map(result, source);
        result.Path = PathMapper.GetPath(source);
        result.Entity = source.ToIdentifiableObject();
        result.AccessRight = source.GetAccessRight();
        return result;
    }

    /// <summary>
    /// Маппинг экземпляра интерфейса <see cref="IDocumentCatalog"/> в экземпляр интерфейса <see cref="IClassificationObject"/>.
    /// </summary>
    /// <param name="source">Экземпляр интерфейса <see cref="IDocumentCatalog"/>, свойства которого необходимо скопировать.</param>
    /// <returns>Экземпляр интерфейса <see cref="IClassificationObject"/>.</returns>
    public static IClassificationObject ToClassificationObject(this IDocumentCatalog source)
    {
        if (source == null)
            return null;

        var result = new ClassificationObject();
        ClassifiableObjectMapper.Map(result, source);
        HaveApplicabilityMapper.Map((IHaveApplicability)result, (IApiObject)source);
        HaveIdMapper.Map(result, source);
        HaveIconMapper.Map((IHaveIcon)result, (IApiObject)source);
        HaveWriteAccessMapper.Map(result, source);
        result.Path = PathMapper.GetPath(source);
        result.Entity = source.ToIdentifiableObject();
        result.AccessRight = source.GetAccessRight();
        return result;
    }

    /// <summary>
    /// Маппинг экземпляра интерфейса <see cref="IDocumentGroup"/> в экземпляр интерфейса <see cref="IClassificationObject"/>.
    /// </summary>
    /// <param name="source">Экземпляр интерфейса <see cref="IDocumentGroup"/>, свойства которого необходимо скопировать.</param>
    /// <returns>Экземпляр интерфейса <see cref="IClassificationObject"/>.</returns>
    public static IClassificationObject ToClassificationObject(this IDocumentGroup source)
    {
        if (source == null)
            return null;

        var result = new ClassificationObject();
        ClassifiableObjectMapper.Map(result, source);
        HaveApplicabilityMapper.Map((IHaveApplicability)result, (IApiObject)source);
        HaveIdMapper.Map(result, source);
        HaveIconMapper.Map((IHaveIcon)result, (IAbleToHaveIcon)source);
        HaveWriteAccessMapper.Map(result, source);
        result.Path = PathMapper.GetPath(source);
        result.Entity = source.ToIdentifiableObject();
        result.AccessRight = source.GetAccessRight();
        return result;
    }

    /// <summary>
    /// Маппинг экземпляра интерфейса <see cref="IDocument"/> в экземпляр интерфейса <see cref="IClassificationObject"/>.
    /// </summary>
    /// <param name="source">Экземпляр интерфейса <see cref="IDocument"/>, свойства которого необходимо скопировать.</param>
    /// <returns>Экземпляр интерфейса <see cref="IClassificationObject"/>.</returns>
    public static IClassificationObject ToClassificationObject(this IDocument source)
    {
        if (source == null)
            return null;

        var result = new ClassificationObject();
        ClassifiableObjectMapper.Map(result, source);
        HaveApplicabilityMapper.Map((IHaveApplicability)result, (IApplicableApiObject)source);
        HaveIdMapper.Map(result, source);
        HaveIconMapper.Map((IHaveIcon)result, (IApiObject)source);
        HaveWriteAccessMapper.Map(result, source);
        result.Path = PathMapper.GetPath(source);
        result.Entity = source.ToIdentifiableObject();
        result.AccessRight = source.GetAccessRight();
        return result;
    }

    /// <summary>
    /// Маппинг экземпляра интерфейса <see cref="IViewpointCatalog"/> в экземпляр интерфейса <see cref="IClassificationObject"/>.
    /// </summary>
    /// <param name="source">Экземпляр интерфейса <see cref="IViewpointCatalog"/>, свойства которого необходимо скопировать.</param>
    /// <returns>Экземпляр интерфейса <see cref="IClassificationObject"/>.</returns>
    public static IClassificationObject ToClassificationObject(this IViewpointCatalog source)
    {
        if (source == null)
            return null;

        var result = new ClassificationObject();
        ClassifiableObjectMapper.Map(result, source);
        HaveApplicabilityMapper.Map((IHaveApplicability)result, (IApiObject)source);
        HaveIdMapper.Map(result, source);
        HaveIconMapper.Map((IHaveIcon)result, (IApiObject)source);
        HaveWriteAccessMapper.Map(result, source);
        result.Path = PathMapper.GetPath(source);
        result.Entity = source.ToIdentifiableObject();
        result.AccessRight = source.GetAccessRight();
        return result;
    }

    /// <summary>
    /// Маппинг экземпляра интерфейса <see cref="IViewpointGroup"/> в экземпляр интерфейса <see cref="IClassificationObject"/>.
    /// </summary>
    /// <param name="source">Экземпляр интерфейса <see cref="IViewpointGroup"/>, свойства которого необходимо скопировать.</param>
    /// <returns>Экземпляр интерфейса <see cref="IClassificationObject"/>.</returns>
    public static IClassificationObject ToClassificationObject(this IViewpointGroup source)
    {
        if (source == null)
            return null;

        var result = new ClassificationObject();
        ClassifiableObjectMapper.Map(result, source);
        HaveApplicabilityMapper.Map((IHaveApplicability)result, (IApiObject)source);
        HaveIdMapper.Map(result, source);
        HaveIconMapper.Map((IHaveIcon)result, (IAbleToHaveIcon)source);
        HaveWriteAccessMapper.Map(result, source);
        result.Path = PathMapper.GetPath(source);
        result.Entity = source.ToIdentifiableObject();
        result.AccessRight = source.GetAccessRight();
        return result;
    }

    /// <summary>
    /// Маппинг экземпляра интерфейса <see cref="IViewpoint"/> в экземпляр интерфейса <see cref="IClassificationObject"/>.
    /// </summary>
    /// <param name="source">Экземпляр интерфейса <see cref="IViewpoint"/>, свойства которого необходимо скопировать.</param>
    /// <returns>Экземпляр интерфейса <see cref="IClassificationObject"/>.</returns>
    public static IClassificationObject ToClassificationObject(this IViewpoint source)
    {
        if (source == null)
            return null;

        var result = new ClassificationObject();
        ClassifiableObjectMapper.Map(result, source);
        HaveApplicabilityMapper.Map((IHaveApplicability)result, (IApiObject)source);
        HaveIdMapper.Map(result, source);
        HaveIconMapper.Map((IHaveIcon)result, (IApiObject)source);
        HaveWriteAccessMapper.Map(result, source);
        result.Path = PathMapper.GetPath(source);
        result.Entity = source.ToIdentifiableObject();
        result.AccessRight = source.GetAccessRight();
        return result;
    }

    /// <summary>
    /// Маппинг экземпляра интерфейса <see cref="IBaseGroup"/> в экземпляр интерфейса <see cref="IClassificationObject"/>.
    /// </summary>
    /// <param name="source">Экземпляр интерфейса <see cref="IBaseGroup"/>, свойства которого необходимо скопировать.</param>
    /// <returns>Экземпляр интерфейса <see cref="IClassificationObject"/>.</returns>
    public static IClassificationObject ToClassificationObject(this IBaseGroup source)
    {
        // A null base group gives an empty record rather than null, just as for elements.
        if (source == null)
            return new ClassificationObject();

        var result = new ClassificationObject();
        ClassifiableObjectMapper.Map(result, source);
        HaveApplicabilityMapper.Map((IHaveApplicability)result, (IApiObject)source);
        HaveIdMapper.Map(result, source);
        HaveIconMapper.Map((IHaveIcon)result, (IApiObject)source);
        HaveWriteAccessMapper.Map(result, source);
        result.Path = PathMapper.GetPath(source);
        result.Entity = source.ToIdentifiableObject();
        result.AccessRight = source.GetAccessRight();
        return result;
    }
}
