using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Pairs a ticket attachment's file name with the name of its temporary file.
/// </summary>
public class TicketFileNameInfo : ITicketFileNameInfo
{
    /// <summary>
    /// Имя файла
    /// </summary>
    public string FileName { get; set; } = string.Empty;

    /// <summary>
    /// Имя временного файла
    /// </summary>
    public string TemporaryFileName { get; set; } = string.Empty;
}
