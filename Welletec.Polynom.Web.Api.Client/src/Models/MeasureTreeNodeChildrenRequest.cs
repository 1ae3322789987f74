using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос на получение дочерних объектов дерева величин/единиц измерений
    /// </summary>
    /// <remarks>
    /// Если <see cref="NodeObject"/> является единицей измерения (priz == 3)
    /// или родительским объектом (величиной) является базовой ед. измерения (bazed = 0), то будет возвращён пустой список
    /// </remarks>
    public class MeasureTreeNodeChildrenRequest : MeasureTreeRequest, IMeasureTreeNodeChildrenRequest
    {
        /// <inheritdoc />
        public IIdentifiableObject NodeObject { get; set; }
    }
}
