using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary> Узел дерева величин/единиц измерений </summary>
    public class MeasureTreeNode : TreeNode, IMeasureTreeNode
    {
        /// <inheritdoc />
        public bool? IsBasicMeasureUnit { get; set; }

        /// <inheritdoc />
        public bool IsSystemObject { get; set; }
    }
}
