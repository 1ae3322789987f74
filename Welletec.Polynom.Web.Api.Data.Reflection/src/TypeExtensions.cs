using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models;

/// <summary>
/// Type extensions
/// </summary>
public static class TypeExtensions
{
    /// <summary>
    /// Cast object to type
    /// </summary>
    /// <typeparam name="T">Type to cast</typeparam>
    /// <param name="other">Object to cast</param>
    /// <returns>Instance of type <typeparamref name="T"/></returns>
    public static T? OfType<T>(this IIdentifiableObject other)
        where T : class =>
        other as T;

    /// <summary>
    /// Cast object to type
    /// </summary>
    /// <param name="other">Object to cast</param>
    /// <typeparam name="T">Type to cast</typeparam>
    /// <returns>Instance of <typeparamref name="T"/></returns>
    public static T? OfType<T>(this INamedObject other)
        where T : class => other as T;

    /// <summary>
    /// Cast object to type
    /// </summary>
    /// <param name="other">Object to cast</param>
    /// <typeparam name="T">Type to cast</typeparam>
    /// <returns>Instance of <typeparamref name="T"/></returns>
    public static T? OfType<T>(this IPropertyDefinition other) where T : class =>
        other as T;

    /// <summary>
    /// Cast object to type
    /// </summary>
    /// <param name="other">Object to cast</param>
    /// <typeparam name="T">Type to cast</typeparam>
    /// <returns>Instance of <typeparamref name="T"/></returns>
    public static T? OfType<T>(this IPropertyValueData other) where T : class =>
        other as T;

    /// <summary>
    /// Convert <see cref="ObjectType"/> to <see cref="IdentifiableObjectType"/>
    /// </summary>
    /// <param name="type">Object to convert</param>
    /// <returns>Instance of <see cref="IdentifiableObjectType"/></returns>
    public static IdentifiableObjectType ToIdentifiableObjectType(this ObjectType type) => (IdentifiableObjectType)type;
}
