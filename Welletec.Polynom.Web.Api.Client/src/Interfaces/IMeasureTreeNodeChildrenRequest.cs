using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Запрос на вычисление дочерних узлов дерева просмотра физических величин и единиц измерения
/// </summary>
[JsonDerivedType(typeof(MeasureTreeNodeChildrenRequest))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IMeasureTreeNodeChildrenRequest : IMeasureTreeRequest
{
    /// <summary>
    /// Объект, дочерние элементы которого нужно вычислить
    /// </summary>
   IIdentifiableObject? NodeObject { get; set; }

}
