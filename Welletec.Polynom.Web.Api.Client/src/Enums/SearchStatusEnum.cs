namespace Welletec.Polynom.Web.Api.Client.Enums;

/// <summary>
/// Состояние подготовки поиска.
/// </summary>
public enum SearchStatusEnum
{
    Unspecified = 0,
    NotStarted = 1,
    InPrepare = 2,
    Prepared = 3,
    Available = 4,
    NotFound = 5
}
