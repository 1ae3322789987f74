/*
 * Tree node for the measure tree, with a nullable basic-unit flag and a system flag.
 */
namespace Welletec.Polynom.Web.Api.Client.Models;

using Welletec.Polynom.Web.Api.Client.Interfaces;

public class MeasureTreeNode : TreeNode, IMeasureTreeNode
{
    #region Public Properties

    public bool? IsBasicMeasureUnit { get; set; }

    public bool IsSystemObject { get; set; }

    #endregion Public Properties
}
