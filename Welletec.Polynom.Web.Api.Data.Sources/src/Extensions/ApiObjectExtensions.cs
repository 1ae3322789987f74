using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;

namespace Welletec.Polynom.Web.Api.Data.Sources.Extensions;

/// <summary> Расширения для работы с объектами АПИ. </summary>
public static class ApiObjectExtensions
{
    /// <summary> Получает родительский элемент. </summary>
    /// <param name="session"> Текущая сессия АПИ. </param>
    /// <param name="owner"> Идентификатор владельца. </param>
    /// <returns> Родительский элемент в случае если владелец потенциальный владелец. </returns>
    public static IElement? GetElementOwner(this ISession session, IIdentifiableObject owner)
    {
        return ResolveOwner<IElement>(session, owner);
    }

    /// <summary> Получает родительский документ. </summary>
    /// <param name="session"> Текущая сессия АПИ. </param>
    /// <param name="owner"> Идентификатор владельца. </param>
    /// <returns> Родительский документ в случае если владелец потенциальный владелец. </returns>
    public static IDocumentOwner? GetDocumentOwner(this ISession session, IIdentifiableObject owner)
    {
        return ResolveOwner<IDocumentOwner>(session, owner);
    }

    /// <summary> Разрешает владельца в зависимости от типа. </summary>
    /// <typeparam name="TOwner"> Тип разрешаемого владельца. </typeparam>
    /// <param name="session"> Текущая сессия АПИ. </param>
    /// <param name="owner"> Идентификатор владельца. </param>
    /// <returns> Разрешённый владелец. </returns>
    private static TOwner? ResolveOwner<TOwner>(ISession session, IIdentifiableObject owner)
        where TOwner : class, IApiObject
    {
        // A multi-catalog item is resolved through the element it links to. The result is null
        // when that object is not ILinkable or the linked element is not a TOwner.
        if (owner.TypeId == (IdentifiableObjectType)KnownConceptKind.MultiCatalogItem)
        {
            return session.Objects.Get<IMultiCatalogedItem>(owner.ToApiIdentifier()) is ILinkable multiCatalogItem
                ? multiCatalogItem.LinkedElement as TOwner
                : default;
        }

        return session.Objects.Get<TOwner>(owner.ToApiIdentifier());
    }

    /// <summary> Удостоверяется, что апи объект является таким же, как и другой. </summary>
    /// <param name="apiDst"> Первый объект. </param>
    /// <param name="apiSrc"> Второй объект. </param>
    /// <returns> Результат проверки, true - совпадает. </returns>
    public static bool IsEquals(this IApiObject? apiDst, IApiObject? apiSrc)
    {
        // Null on either side gives false, so two nulls are not equal.
        if (apiDst == null)
        {
            return false;
        }

        if (apiSrc == null)
        {
            return false;
        }

        // Objects are equal when both id and type match. Equal ids of different types differ.
        return apiDst.ObjectId == apiSrc.ObjectId && apiDst.ObjectType == apiSrc.ObjectType;
    }

    /// <summary> Удостоверяется, что апи объект является таким же, как и другой. </summary>
    /// <param name="apiDst"> Первый объект. </param>
    /// <param name="src"> Второй объект. </param>
    /// <returns> Результат проверки, true - совпадает. </returns>
    public static bool IsEquals(this IApiObject? apiDst, IIdentifiableObject? src)
    {
        if (apiDst == null)
        {
            return false;
        }

        if (src == null)
        {
            return false;
        }

        // The type concept is compared as its integer value against ObjectType.
        return apiDst.ObjectId == src.ObjectId && (int)apiDst.ObjectType == (int)src.TypeId;
    }
}
