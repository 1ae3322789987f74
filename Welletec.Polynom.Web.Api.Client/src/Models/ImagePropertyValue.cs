/*
 * Image property value whose picture bytes are carried in Body.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IImagePropertyValue" />
public class ImagePropertyValue : RawPropertyValue, IImagePropertyValue
{
    /// <summary>
    /// Nullable with no initializer, so it stays null until bytes are assigned.
    /// </summary>
    public byte[]? Body { get; set; }
}
