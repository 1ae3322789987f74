using Welletec.Polynom.ToolAssembly.Interfaces.Requests;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.ToolAssembly.Models.Requests;

/// <inheritdoc cref="ISearchProperty" />
public class SearchProperty : CompoundObjectIdentifier, ISearchProperty
{
    /// <inheritdoc />
    public bool IsActive { get; set; }

    /// <inheritdoc />
    public int Operation { get; set; }

    /// <inheritdoc />
    public int Options { get; set; }

    /// <inheritdoc />
    public IIdentifiableObject Value { get; set; }
}
