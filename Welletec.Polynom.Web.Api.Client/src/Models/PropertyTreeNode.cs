using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Элемент дерева каталогов описаний свойств
    /// </summary>
    public class PropertyTreeNode : TreeNode, IPropertyTreeNode {}
}
