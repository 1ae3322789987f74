/*
 * Serves link data to the API by reading wrapper objects from the session and mapping them into
 * client models. GetByIdAsync relies on the base-class identifier lookup and turns a missing
 * result into DataNotFoundException. GetByElementAsync and GetLinkedElementsAsync resolve the
 * linkable object the same way: an ApiElement is used directly, a MultiCatalogedItem through its
 * LinkedElement, and any other type is rejected. GetLinkedElementsAsync then takes the requested
 * link and, for each linked item, attaches one classifiable entry for each extra parent group.
 * GetIconForLink picks an icon from the multiplicities of both ends of a link.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Data.Icons;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Links;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;

using Microsoft.Extensions.Logging;

using ILink = Welletec.Polynom.Web.Api.Client.Interfaces.ILink;
using LinkEndMultiplicity = Welletec.Polynom.Wrapper.FullMdm.Enums.LinkEndMultiplicity;
using ILinkDefinitionEnd = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinitionEnd;
using IElement = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement;
using ILinkable = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkable;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Links;

/// <summary>
/// Источник данных сервиса для представления связей.
/// </summary>
/// <param name="logger">Журнал событий для <see cref="LinkDataService"/>.</param>
/// <param name="session">Текущая сессия.</param>
public class LinkDataService(ILogger<LinkDataService> logger, ISession session)
    : BaseDataService<ILink>(session), ILinkDataService
{
    /// <summary>
    /// Журнал событий для <see cref="LinkDataService"/>.
    /// </summary>
    public ILogger<LinkDataService> Logger { get; } = logger;

    /// <summary>
    /// Множественность конца связи с одним значением
    /// </summary>
    /// <param name="apiLinkDefinitionEnd">Конец связи</param>
    /// <returns>Один или более</returns>
    private static bool MultiplicityIsOne(ILinkDefinitionEnd apiLinkDefinitionEnd)
    {
        // Only One and ZeroOrOne count as single-valued; every other value, Unspecified included,
        // is treated as many.
        LinkEndMultiplicity multiplicity = apiLinkDefinitionEnd.Multiplicity;
        return multiplicity == LinkEndMultiplicity.One || multiplicity == LinkEndMultiplicity.ZeroOrOne;
    }

    /// <inheritdoc/>
    public override async Task<ILink> GetByIdAsync(
        IGetByIdRequest request,
        CancellationToken cancellationToken = default)
    {
        // Each found wrapper link is mapped with LinkMapper.ToLink, and a null result is turned
        // into the not-found error on return.
        var link = await GetByIdentifierAsync<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILink>(
            request,
            source => LinkMapper.ToLink(source),
            cancellationToken);

        return link ?? throw DataNotFoundException.ApiObject();
    }

    /// <summary>
    /// Получить картинку для типа связи
    /// </summary>
    /// <param name="apiThisEnd">Конец связи, для которого получить картинку</param>
    /// <returns>Картинка</returns>
    public static IconCodes GetIconForLink(ILinkDefinitionEnd apiThisEnd)
    {
        // Unspecified on either end gives None. Otherwise this end chooses the One or Many family,
        // and the other end chooses the plain or Id variant. For example, this end ZeroOrOne and
        // the other end One gives IdOneTo.
        var apiOtherEnd = apiThisEnd.OtherEnd;
        if (apiThisEnd.Multiplicity == LinkEndMultiplicity.Unspecified
            || apiOtherEnd.Multiplicity == LinkEndMultiplicity.Unspecified)
        {
            return IconCodes.None;
        }

        if (MultiplicityIsOne(apiThisEnd))
        {
            return !MultiplicityIsOne(apiOtherEnd)
                ? IconCodes.OneTo
                : IconCodes.IdOneTo;
        }

        return !MultiplicityIsOne(apiOtherEnd)
            ? IconCodes.ManyTo
            : IconCodes.IdManyTo;
    }

    /// <inheritdoc/>
    public async Task<List<ILink>> GetByElementAsync(
        IIdentifierRequest request,
        CancellationToken cancellationToken = default)
    {
        // The body runs synchronously; the completed task only satisfies the async signature, and
        // cancellationToken is never checked.
        await Task.CompletedTask;

        ILinkable apiLinkable;
        // Links always come from an element, because a multi-cataloged item is replaced by its
        // LinkedElement.
        if (request.TypeId == IdentifiableObjectType.ApiElement)
        {
            apiLinkable = Session.Objects.Get<IElement>(
                request.ObjectId.CreateApiIdentifier(request.TypeId));
        }
        else if (request.TypeId == IdentifiableObjectType.MultiCatalogedItem)
        {
            apiLinkable = Session.Objects.Get<IMultiCatalogedItem>(
                              request.ObjectId.CreateApiIdentifier(request.TypeId))
                          .LinkedElement;
        }
        else
        {
            throw new DataNotFoundException("Неподдерживаемый тип объекта");
        }

        // A null here, whether from the lookup or from LinkedElement, raises the element not-found
        // error.
        if (apiLinkable == null)
        {
            throw DataNotFoundException.Element();
        }

        // Each link of the element is mapped in order, and an element without links yields an
        // empty list.
        return [.. apiLinkable.Links.Select(i => LinkMapper.ToLink(i))];
    }

    /// <inheritdoc/>
    public async Task<List<ILinkedElement>> GetLinkedElementsAsync(
        ILinkedElementsRequest request,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        ILinkable apiLinkable;
        if (request.Element.TypeId == IdentifiableObjectType.ApiElement)
        {
            apiLinkable = Session.Objects.Get<IElement>(
                request.Element.ObjectId.CreateApiIdentifier(request.Element.TypeId));
        }
        else if (request.Element.TypeId == IdentifiableObjectType.MultiCatalogedItem)
        {
            apiLinkable = Session.Objects.Get<IMultiCatalogedItem>(
                              request.Element.ObjectId.CreateApiIdentifier(request.Element.TypeId))
                          .LinkedElement;
        }
        else
        {
            throw new DataNotFoundException("Неподдерживаемый тип объекта");
        }

        if (apiLinkable == null)
        {
            throw DataNotFoundException.Element();
        }

        var linkedItems = new List<ILinkedElement>();
        // Only the first link whose definition end id equals the requested end is used; no match
        // returns an empty list rather than an error.
        var apiLink = apiLinkable.Links.FirstOrDefault(
            x => x.LinkDefinitionEnd.ObjectId == request.LinkDefinitionEnd.ObjectId);

        if (apiLink == null)
        {
            return linkedItems;
        }

        foreach (var apiLinkedItem in apiLink.LinkedItems)
        {
            var linkedElement = LinkedElementMapper.ToLinkedElement(apiLinkedItem.LinkedElement);

            // The owner base group is skipped, so an element that sits only in its base group gets
            // no MultiCatalogedItems entries.
            foreach (var apiGroup in apiLinkedItem.LinkedElement.ParentGroups)
            {
                if (apiGroup
                        .Equals(apiLinkedItem.LinkedElement.OwnerBaseGroup))
                {
                    continue;
                }

                // The group itself is appended after the path that PathMapper returns, so the path
                // ends with the group being described.
                var path = PathMapper.GetPath(apiGroup);

                path.Add(NamedObjectMapper.ToNamedObject(apiGroup));

                // A parent group that is not an IGroup aborts the whole request. Otherwise the
                // item taken is the first one in that group whose GroupPropertyOwner is this
                // linked element.
                var apiMultiGroup = apiGroup as IGroup;
                IMultiCatalogedItem? apiMultiCatalogedItem;
                if (apiMultiGroup != null)
                {
                    apiMultiCatalogedItem = apiMultiGroup.MultiCatalogedItems
                        .FirstOrDefault(
                        x => x.GroupPropertyOwner
                             == apiLinkedItem.LinkedElement);
                }
                else
                {
                    throw new DataNotFoundException("Ошибка при поиске мультиклассифицированного объекта");
                }

                IClassifiableObject classifiableObject
                    = ClassifiableObjectMapper.ToClassifiableObject(apiMultiCatalogedItem);
                classifiableObject.Path = path;
                linkedElement.MultiCatalogedItems.Add(classifiableObject);
            }

            // The element is added only after all its groups are processed, so the result follows
            // the order of apiLink.LinkedItems.
            linkedItems.Add(linkedElement);
        }

        return linkedItems;
    }
}
