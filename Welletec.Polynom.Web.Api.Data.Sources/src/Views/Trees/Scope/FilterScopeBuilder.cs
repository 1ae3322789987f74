/*
 * Turns client scope data into filter items and property-owner scopes for a classification tree.
 * GetFilterItems resolves each entry to a session object, by identifier or else by location, and
 * sorts the results into elements and groups. It then marks an element selected only when one of
 * its filtering link scopes reaches a chosen group. BuildEffectiveScope resolves
 * identifier-bearing entries through RequestScope into a FiltrationScopeContainer. It unions the
 * group scopes and intersects the result with a per-element scope built by CreateElementScope.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using IElement = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement;
using IPropertyOwnerScope = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyOwnerScope;
using ILinkDefinitionEnd = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinitionEnd;
using ILink = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILink;

namespace Welletec.Polynom.Web.Api.Data.Sources.Views.Trees.Scope;

/// <summary>
/// Построитель скоупов фильтрации.
/// </summary>
public static class FilterScopeBuilder
{
    /// <summary>
    /// Проверяет, связан ли какой-либо из скоупов концов связей со скоупами групп, по которым производится фильтрация.
    /// </summary>
    /// <param name="session">Сессия.</param>
    /// <param name="groupScopes">Скоупы групп.</param>
    /// <param name="linkEndScopes">Скоупы ссылок, которые принадлежат конечным объектам связей.</param>
    /// <returns>True, если хотя бы один скоуп ссылки совпадает со скоупом группы или содержится в нём. False - в остальных случаях.</returns>
    private static bool IsConnectedToScope(ISession session, IList<IPropertyOwnerScope>? groupScopes, IQueryable<ILinkScope> linkEndScopes)
    {
        // A null group list means there is nothing to connect to, so the answer is false.
        if (groupScopes == null)
        {
            return false;
        }

        // The group list is wrapped as a session collection, which the lambdas below query for
        // equality and containment.
        var filterScopeGroupsCollection = session.Objects.ToCollectionFromEnumerable(groupScopes);

        if (groupScopes.Any())
        {
            // A group link scope matches when it equals a chosen group or is contained in one,
            // while a catalog link scope matches only by equality. Any other scope kind never
            // matches. For example, a link scope that is group G2 nested inside selected group G1
            // gives true.
            return
                linkEndScopes.Any(t =>
                    (t is IGroup && filterScopeGroupsCollection.Any(q => q == t || q.Contains((IGroup)t))) ||
                    (t is ICatalog && filterScopeGroupsCollection.Any(w => w == t)));
        }

        // An empty group list gives false, so no element can be marked selected.
        return false;
    }

    private static IClassificationTreeFilterItem ToFilterItem(this IApiObject apiObj, IScopeData scopeData)
    {
        ArgumentNullException.ThrowIfNull(apiObj, nameof(apiObj));

        // Every item starts as selected; for elements GetFilterItems later overwrites this flag
        // with the connection check.
        var result = new ClassificationTreeFilterItem
        {
            Instance = apiObj.ToClassificationObject(),
            Scope = scopeData,
            Selected = true
        };

        // Scope holds the same object that was passed in, so this writes the identifier back into
        // the caller's scope data when the entry was given only by location.
        if (!result.Scope.Identifier.HasValue)
        {
            result.Scope.Identifier = new Optional<IIdentifiableObject>(apiObj.ToIdentifiableObject());
        }

        return result;
    }

    private static IApiObject GetPolynomObjectByScopeData(ISession session, IScopeData data)
    {
        IApiObject? apiObj = null;
        // An identifier takes priority over a location, and a default identifier is treated as
        // absent.
        if (data.Identifier.Value != null && !data.Identifier.Value.IsDefault())
        {
            apiObj = session.Objects.Get(data.Identifier.Value.ToApiIdentifier());
        }
        else if (session.Objects.IsValidLocation(data.Location.Value))
        {
            apiObj = session.Objects.Locate(data.Location.Value);
        }
        // If neither the identifier nor the location resolves to an object, the same not-found
        // exception is thrown for both paths.
        if (apiObj == null)
        {
            throw DataNotFoundException.PropertyOwnerScope();
        }

        return apiObj;
    }

    private static IQueryable<ILinkScope> GetFilteringLinkScopes(this IElement apiElement)
    {
         var linkScopes = apiElement.Scopes.OfType<ILinkScope>();

        // For each link scope that holds the element, keep the link definition ends flagged
        // UseForFiltering. Then collect every scope of the opposite end of those definitions.
        return
            linkScopes.SelectMany(linkScope => linkScope.LinkDefinitionEnds.Where(t => t.Definition.UseForFiltering))
                .SelectMany(linkDefEnd => linkDefEnd.OtherEnd.Scopes).AsQueryable();
    }

    /// <summary>
    /// Возвращает список ТМУ, которые будут доступны в дереве в зависимости от выбранного скоупа.
    /// </summary>
    /// <param name="session">Сессия.</param>
    /// <param name="scopeData">Скоуп.</param>
    /// <param name="cancellationToken">Токен для отмены запроса.</param>
    /// <returns>Группы и элементы, доступные для фильтрации.</returns>
    public static IGetFilterItemsResponse GetFilterItems(ISession session, List<IScopeData> scopeData,
        CancellationToken cancellationToken = default)
    {
        var groups = new List<IClassificationTreeFilterItem>();
        var elements = new List<IClassificationTreeFilterItem>();
        var groupScopes = new List<IPropertyOwnerScope>();
        // Maps each element to its filter item so the second pass can update the selection flag.
        var elementsAndFilterItems = new Dictionary<IElement, IClassificationTreeFilterItem>();

        // The first pass only resolves and sorts the entries; selection is decided after all
        // groups are known.
        foreach (var geoScopeData in scopeData)
        {
            cancellationToken.ThrowIfCancellationRequested();
            var apiObj = GetPolynomObjectByScopeData(session, geoScopeData);

            // В фильтре имеют интерес только элементы и группы
            switch (apiObj)
            {
                case IElement element:
                    var filterItem = ToFilterItem(element, geoScopeData);
                    elements.Add(filterItem);
                    // Dictionary.Add throws if the same element appears twice in the input.
                    elementsAndFilterItems.Add(element, filterItem);
                    break;

                // The element case is tested first, so an object that matches both cases is
                // treated as an element. Objects of any other kind are silently skipped.
                case IPropertyOwnerScope propertyOwnerScope:
                    groups.Add(ToFilterItem(propertyOwnerScope, geoScopeData));
                    groupScopes.Add(propertyOwnerScope);
                    break;
            }
        }

        // The check runs after the first pass finishes, so an element's selection does not depend
        // on where the groups appear in the input.
        foreach (var (element, filterItem) in elementsAndFilterItems)
        {
            cancellationToken.ThrowIfCancellationRequested();
            var filteringLinkScopes = element.GetFilteringLinkScopes();
            filterItem.Selected = IsConnectedToScope(session, groupScopes, filteringLinkScopes);
        }

        return new GetFilterItemsResponse
        {
            Groups = groups,
            Elements = elements
        };
    }

    private static FiltrationScopeContainer RequestScope(ISession session, List<IScopeData> scopeData,
        CancellationToken cancellationToken = default)
    {
        var filtrationScopeContainer = new FiltrationScopeContainer();

        // Entries without an identifier are skipped here, unlike in GetFilterItems, which falls
        // back to the location.
        var tmuItemsToAdd =
            scopeData.Where(i => i.Identifier.HasValue).Select(i => i.Identifier.Value);

        foreach (var tmuItem in tmuItemsToAdd)
        {
            cancellationToken.ThrowIfCancellationRequested();
            switch (tmuItem.TypeId)
            {
                // A link definition end contributes its FinalScope as a group rather than itself.
                case IdentifiableObjectType.LinkDefinitionEnd:
                    var linkDefEnd = session.Objects.Get<ILinkDefinitionEnd>(tmuItem.ToApiIdentifier());

                    if (linkDefEnd == null)
                    {
                        throw DataNotFoundException.LinkDefinitionEnd();
                    }

                    filtrationScopeContainer.Groups.Add(linkDefEnd.FinalScope);
                    break;

                case IdentifiableObjectType.Element:
                    var element = session.Objects.Get<IElement>(tmuItem.ToApiIdentifier());

                    if (element == null)
                    {
                        throw DataNotFoundException.PropertyOwnerScope();
                    }

                    filtrationScopeContainer.Elements.Add(element);
                    break;

                // Any other type id is fetched as a property-owner scope and treated as a group.
                default:
                    var group = session.Objects.Get<IPropertyOwnerScope>(tmuItem.ToApiIdentifier());
                    if (group == null)
                    {
                        throw DataNotFoundException.PropertyOwnerScope();
                    }

                    filtrationScopeContainer.Groups.Add(group);
                    break;
            }
        }

        return filtrationScopeContainer;
    }

    private static bool IsScopeEmpty(this FiltrationScopeContainer container)
    {
        return container.Elements.Count == 0 && container.Groups.Count == 0;
    }

    private static IPropertyOwnerScope CreateElementScope(ISession session, IElement apiElement,
        bool useLinkInstance = false)
    {
        // набор самого элемента и его выбранных скоупов ссылок, которым он принадлежит
        IPropertyOwnerScope elementScope =
            session.Objects.CreateNamedPropertyOwnerScope(new[] { (IPropertyOwner)apiElement });

        foreach (var scopeLink in apiElement.GetFilteringLinkScopes())
        {
            elementScope = elementScope.Union(scopeLink);
        }

        // When link instances are requested, the scope is narrowed to the elements actually
        // reached through this element's links.
        if (useLinkInstance)
        {
            var linkContent =
                apiElement.Links.OfType<ILink>().SelectMany(link => link.LinkedItems).Select(linkable => linkable.LinkedElement);

            var elementInstanceScope =
                session.Objects.CreateNamedPropertyOwnerScope(linkContent);
            elementScope = elementScope.Intersect(elementInstanceScope);
        }

        return elementScope;
    }

    /// <summary>
    /// Построение скоупа по указанным данным.
    /// </summary>
    /// <param name="session">Сессия.</param>
    /// <param name="scopeData">Данные для полигонального скоупа и скоупа класса.</param>
    /// <param name="useLinkInstance">Использование связей при подборе элементов (Используется в обходчике для получения экземпляров элементов, принадлежащих скоупам связей, выбранным в легенде).</param>
    /// <returns>Скоуп, построенный из данных в <paramref name="scopeData" />.</returns>
    public static IPropertyOwnerScope? BuildEffectiveScope(ISession session, List<IScopeData> scopeData,
        bool useLinkInstance = false)
    {
        // The scope is resolved without a cancellation token, so this path cannot be cancelled.
        var scopeContainer = RequestScope(session, scopeData);

        // The result is null when nothing resolved, for example when every entry lacked an
        // identifier.
        if (scopeContainer.IsScopeEmpty())
        {
            return null;
        }

        IPropertyOwnerScope? result = null;

        // объединение скоупов всех групп
        foreach (var group in scopeContainer.Groups)
        {
            // The first group seeds the result, and each later group is added by union.
            result = result == null ? group : result.Union(group);
        }

        var resultAreaScopes = new List<IPropertyOwnerScope>();
        foreach (var element in scopeContainer.Elements)
        {
            resultAreaScopes.Add(CreateElementScope(session, element, useLinkInstance));
        }

        // пересечение всех скоупов полигональных объектов
        foreach (var polScope in resultAreaScopes)
        {
            // Each element scope is intersected in. If there were no groups, the first element
            // scope seeds the result. For example, groups A and B with element E give (A ∪ B) ∩
            // scope(E).
            result = result == null ? polScope : result.Intersect(polScope);
        }

        return result;
    }
}

/// <summary>
/// Holds the groups and elements that RequestScope resolves, keeping their input order, for
/// BuildEffectiveScope to combine.
/// </summary>
public class FiltrationScopeContainer
{
    public List<IPropertyOwnerScope> Groups { get; set; } = new List<IPropertyOwnerScope>();

    public List<IElement> Elements { get; set; } = new List<IElement>();
}
