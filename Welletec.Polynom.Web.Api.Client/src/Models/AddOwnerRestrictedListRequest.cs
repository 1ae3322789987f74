using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос добавления владельца ограничительного перечня
/// </summary>
public class AddOwnerRestrictedListRequest : IdentifierRequest, IAddOwnerRestrictedListRequest
{
    public IIdentifiableObject Owner { get; set; }
}
