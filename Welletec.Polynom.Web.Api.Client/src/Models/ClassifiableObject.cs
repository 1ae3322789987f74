#nullable enable

using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IClassifiableObject" />
public class ClassifiableObject : NamedObject, IClassifiableObject
{
    /// <inheritdoc cref="IHaveAccessRight.AccessRight" />
    public AccessRights AccessRight { get; set; }

    /// <inheritdoc cref="IHaveIcon.IconCode" />
    public int IconCode { get; set; }

    /// <inheritdoc cref="IHaveIcon.IconColor" />
    public int? IconColor { get; set; }

    /// <inheritdoc cref="IClassifiableObject.Path" />
    public List<INamedObject>? Path { get; set; }

    /// <inheritdoc cref="IHaveWriteAccess.WriteAccess" />
    [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
    public bool WriteAccess { get; set; }
}
