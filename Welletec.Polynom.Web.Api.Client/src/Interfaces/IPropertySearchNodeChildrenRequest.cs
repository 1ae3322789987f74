using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Запрос на получение дочерних узлов для выбранного объекта в дереве результатов поиска
/// </summary>
[JsonDerivedType(typeof(PropertySearchNodeChildrenRequest))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IPropertySearchNodeChildrenRequest : IPropertySearchTreeRequest
{
    /// <summary>
    /// Глубина, до которой осуществляется отображение элементов в узле дерева
    /// </summary>
    /// <remarks>
    /// Учитывается, когда объект («владелец свойств») находится в таблице. По умолчанию бесконечность
    /// </remarks>
   int EndIndex { get; set; }

    /// <summary>
    /// Объект, дочерние элементы которого нужно вычислить
    /// </summary>
   IIdentifiableObject? NodeObject { get; set; }

    /// <summary>
    /// Глубина, на которой начинается отображение элементов в узле дерева
    /// </summary>
    /// <remarks>
    /// Учитывается, когда объект («владелец свойств») находится в таблице. По умолчанию 0
    /// </remarks>
   int StartIndex { get; set; }

}
