using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using IRecentItem = Welletec.Polynom.Web.Api.Client.Interfaces.IRecentItem;
using IAbleToBeRecent = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToBeRecent;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

/// <summary>
/// Маппер объекта <see cref="IAbleToBeRecent"/>.
/// </summary>
public static class AbleToBeRecentMapper
{
    /// <summary>
    /// Получает путь для объекта.
    /// </summary>
    /// <param name="source">Объект, для которого требуется получить путь.</param>
    public static List<INamedObject> GetPath(IAbleToBeRecent source)
    {
        // Multi-cataloged items are tested first, so an object that is also an element or document
        // takes its path from MultiGroup rather than OwnerGroup.
        return source switch
        {
            IMultiCatalogedItem multiCatalogedItem => PathMapper.Map(multiCatalogedItem.MultiGroup.GetPath()),
            IElement element => PathMapper.Map(element.OwnerGroup.GetPath()),
            IDocument document => PathMapper.Map(document.OwnerGroup.GetPath()),
            IViewpoint viewpoint => PathMapper.Map(viewpoint.OwnerGroup.GetPath()),
            _ => []
        };
    }

    /// <summary>
    /// Преобразовать в недавно открытый объект <see cref="IRecentItem"/>.
    /// </summary>
    /// <param name="source">Преобразуемый объект <see cref="IAbleToBeRecent"/> из библиотеки.</param>
    /// <returns>Объект для передачи, созданный из <see cref="IAbleToBeRecent"/>.</returns>
    public static IRecentItem? ToRecentItem(this IAbleToBeRecent source)
    {
        if (source == null)
        {
            // A null source gives null, unlike the converters that return an empty object.
            return null;
        }

        var resultObject = new RecentItem();

        IdentifiableObjectMapper.Map(resultObject, source);
        HaveIconMapper.Map(resultObject, source);
        HaveNameMapper.Map(resultObject, source);
        HaveApplicabilityMapper.Map(resultObject, source);
        HaveWriteAccessMapper.Map(resultObject, source);
        // The access right is read through an extension from the security mappers, apart from the
        // write-access flag mapped above.
        resultObject.AccessRight = source.GetAccessRight();
        resultObject.Path = GetPath(source);
        return resultObject;
    }
}
