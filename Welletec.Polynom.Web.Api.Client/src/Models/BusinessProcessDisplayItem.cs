using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IBusinessProcessDisplayItem" />
public class BusinessProcessDisplayItem : AccessControlObject, IBusinessProcessDisplayItem
{
    /// <inheritdoc cref="IBusinessProcessDisplayItem.AvailableAccountableUsers" />
    public List<IUser>? AvailableAccountableUsers { get; set; }

    /// <inheritdoc cref="IBusinessProcessDisplayItem.CanDelete" />
    public bool CanDelete { get; set; }

    /// <inheritdoc cref="IBusinessProcessDisplayItem.CanSetCurrentAccountableUser" />
    public bool CanSetCurrentAccountableUser { get; set; }

    /// <inheritdoc cref="IBusinessProcessDisplayItem.CurrentAccountableUser" />
    public IUser? CurrentAccountableUser { get; set; }

    /// <inheritdoc cref="IBusinessProcessDisplayItem.DateOfCompletion" />
    public DateTime? DateOfCompletion { get; set; }

    /// <inheritdoc cref="IBusinessProcessDisplayItem.IsCompleted" />
    public bool IsCompleted { get; set; }

    /// <inheritdoc cref="IBusinessProcessDisplayItem.NatureOfWork" />
    public string? NatureOfWork { get; set; }

    /// <inheritdoc cref="IBusinessProcessDisplayItem.TaskName" />
    public string? TaskName { get; set; }
}
