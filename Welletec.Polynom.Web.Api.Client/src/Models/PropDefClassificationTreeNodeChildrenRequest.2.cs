namespace Welletec.Polynom.Web.Api.Client.Models;

using Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Adds the node whose children are requested; filter, options and paging come from
/// PropDefClassificationTreeRequest.
/// </summary>
public class PropDefClassificationTreeNodeChildrenRequest : PropDefClassificationTreeRequest, IPropDefClassificationTreeNodeChildrenRequest
{
    /// <summary>
    /// Промежуточный объект между двумя нумерациями ( В качестве объекта может быть передан:
    /// 1. Идентифицируемый объект ( дерево, подгруппа )
    /// 2. Именованный объект ( определение свойства )
    /// 3. Nullable объект ( дерево )
    /// 4. Внешний идентификатор и тип узла в одном объекте ( IdentifierRequest )
    /// Тогда id = -1 )
    /// </summary>
    public IIdentifiableObject NodeObject { get; set; }
}
