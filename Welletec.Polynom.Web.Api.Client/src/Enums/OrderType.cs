namespace Welletec.Polynom.Web.Api.Client.Enums;

/// <summary>
/// Порядок сортировки.
/// </summary>
public enum OrderType
{
    None = 0,
    Asc = 1,
    Desc = 2
}
