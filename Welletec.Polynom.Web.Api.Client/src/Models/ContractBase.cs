/*
 * Shared data shape for a contract: string identity, code and description fields that start empty
 * rather than null, plus a system-object flag and a write flag.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Основа понятия
/// </summary>
public class ContractBase : NamedObject, IContractBase
{
    public string Id { get; set; } = string.Empty;
    public string AbsoluteCode { get; set; } = string.Empty;
    public string Code { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
    public bool IsSystemObject { get; set; }
    /// <summary>
    /// Marked obsolete, so every use of WriteAccess draws a compiler warning that names a
    /// replacement property.
    /// </summary>
    [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
    public bool WriteAccess { get; set; }
}
