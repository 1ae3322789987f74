using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Запрос на вычисление дочерних узлов дерева структуры
/// </summary>
[JsonDerivedType(typeof(PropDefClassificationTreeNodeChildrenRequest))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IPropDefClassificationTreeNodeChildrenRequest : IPropDefClassificationTreeRequest
{
    /// <summary>
    /// Объект, дочерние элементы которого нужно вычислить
    /// </summary>
   IIdentifiableObject NodeObject { get; set; }

}
