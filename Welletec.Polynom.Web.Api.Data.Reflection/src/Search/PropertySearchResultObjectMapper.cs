/*
 * Builds result rows for the property search. A link instance becomes one result named after its
 * link definition end, with no path, Applicability None and exactly two inner objects for its
 * source and destination items. A property owner becomes a result carrying only identity and icon.
 * MapInnerObject fills each inner object from classification data and picks its path.
 * Multi-cataloged items take the path of their multi-group; other items take their own path plus
 * extra classification paths from MapClassificationInfo.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Enums = Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using ILinkInstance = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkInstance;
using ILinkable = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkable;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Search
{
    /// <summary>
    /// Класс предоставляет методы расширения для маппинга
    /// </summary>
    public static class PropertySearchResultObjectMapper
    {
        /// <summary>
        /// Маппинг
        /// </summary>
        /// <param name="source">Источник</param>
        /// <returns>Элемент результата поиска</returns>
        public static IPropertySearchResultObject ToPropertySearchResultObject(this ILinkInstance source)
        {
            var result = new PropertySearchResultObject
            {
                Name = source.SourceLink.LinkDefinitionEnd.FullName
            };
            IdentifiableObjectMapper.Map(result, source);
            HaveWriteAccessMapper.Map(result, source);
            // The link row carries no path and no applicability of its own; classification data
            // sits only in the inner objects.
            result.Path = null;
            result.InnerObjects = [];
            result.Applicability = Enums.Applicability.None;
            // Order is fixed: index 0 is the source item and index 1 the destination item.
            result.InnerObjects.Add(MapInnerObject(source.SourceLinkableItem));
            result.InnerObjects.Add(MapInnerObject(source.DestinationLinkableItem));
            return result;
        }

        /// <summary>
        /// Маппинг
        /// </summary>
        /// <param name="source">Источник</param>
        /// <returns>Результат поиска по свойствам с применимостью</returns>
        public static IPropertySearchResultObject ToPropertySearchResultObject(this IPropertyOwner source)
        {
            var result = new PropertySearchResultObject();

            IdentifiableObjectMapper.Map(result, source);
            result.IconCode = source.GetIconCode();
            return result;
        }

        private static IPropertySearchResultObject MapInnerObject(ILinkable linkableItem)
        {
            var propertyResult = new PropertySearchResultObject();

            ClassifiableObjectMapper.Map(propertyResult, linkableItem);
            propertyResult.IconCode = linkableItem.GetIconCode();
            // Multi-cataloged items return early, so they never get MultiClassificationPaths.
            // Their applicability is read from LinkedElement rather than from the item itself.
            if (linkableItem is IMultiCatalogedItem item)
            {
                if (linkableItem.LinkedElement is IApplicableApiObject applicable)
                {
                    propertyResult.Applicability = (Applicability)applicable.Applicability;
                }

                // The multi-group is appended after the path returned for it, so the last path
                // entry is the group itself.
                propertyResult.Path = PathMapper.GetPath(item.MultiGroup);
                propertyResult.Path.Add(item.MultiGroup.ToNamedObject());
                return propertyResult;
            }

            propertyResult.Path = linkableItem.GetPath();
            MapClassificationInfo(propertyResult, linkableItem);
            return propertyResult;
        }

        /// <summary>
        /// Маппинг информации о примененностии и путях применимости элемента
        /// </summary>
        /// <param name="dest">Модель результата поиска по свойствам с применимостью</param>
        /// <param name="source">Источник</param>
        public static void MapClassificationInfo(this IPropertySearchResultObject dest,
            IApiObject source)
        {
            // A source that is not applicable leaves Applicability at whatever value it already
            // had.
            if (source is IApplicableApiObject applicableApiObject)
            {
                dest.Applicability = (Applicability)applicableApiObject.Applicability;
            }

            // Extra paths are built only when the owner has more than one parent group; with one
            // or none, MultiClassificationPaths is left unset.
            if (source is IGroupPropertyOwner groupPropertyOwner && groupPropertyOwner.ParentGroups.Count > 1)
            {
                dest.MultiClassificationPaths = [];
                foreach (var parentGroup in groupPropertyOwner.ParentGroups)
                {
                    // The base group is skipped. Example: parents A (base), B and C yield two
                    // paths, each made of the path to B or C followed by that group itself.
                    if (!parentGroup.Equals(groupPropertyOwner.OwnerBaseGroup))
                    {
                        var path = PathMapper.GetPath(parentGroup);
                        INamedObject @object = parentGroup.ToNamedObject();
                        path.Add(@object);
                        dest.MultiClassificationPaths.Add(path);
                    }
                }
            }
        }
    }
}
