#nullable enable

using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="ICheckElementExistInScopeRequest" />
public class CheckElementExistInScopeRequest : ICheckElementExistInScopeRequest
{
    /// <inheritdoc cref="ICheckElementExistInScopeRequest.LinkDefinitionEnd" />
    public IIdentifiableObject? LinkDefinitionEnd { get; set; }

    /// <inheritdoc cref="ICheckElementExistInScopeRequest.PropertyOwner" />
    public IIdentifiableObject? PropertyOwner { get; set; }
}
