#nullable enable

using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IClassificationNodeChildrenRequest" />
public class ClassificationNodeChildrenRequest : ClassificationTreeRequest, IClassificationNodeChildrenRequest
{
    /// <inheritdoc cref="IClassificationNodeChildrenRequest.EndIndex" />
    public int EndIndex { get; set; }

    /// <inheritdoc cref="IPaginatedRequest.PageNumber" />
    public int PageNumber { get; set; }

    /// <inheritdoc cref="IPaginatedRequest.PageSize" />
    public int PageSize { get; set; }

    /// <inheritdoc cref="IClassificationNodeChildrenRequest.ParentNodeObject" />
    public IIdentifiableObject? ParentNodeObject { get; set; }

    /// <inheritdoc cref="IClassificationNodeChildrenRequest.StartIndex" />
    public int StartIndex { get; set; }
}
