using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос создания элемента фабрики по выбранным строкам
/// </summary>
public class CreateFactoryElementRequest : WebApiRequest, ICreateFactoryElementRequest
{
    public IIdentifiableObject ElementGroup { get; set; }
    public List<IElementFactorySelectedRow> Rows { get; set; } = new();
}
