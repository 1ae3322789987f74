#nullable enable

using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc />
public class ClassificationTreeFilterItem : IClassificationTreeFilterItem
{
    /// <inheritdoc />
    public IClassificationObject? Instance { get; set; }

    /// <inheritdoc />
    public IScopeData? Scope { get; set; }

    /// <inheritdoc />
    public bool Selected { get; set; }
}
