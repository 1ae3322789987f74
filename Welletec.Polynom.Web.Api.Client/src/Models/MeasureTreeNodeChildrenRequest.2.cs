/*
 * Extends the measure tree request with the node whose children are requested, keeping its filter
 * and paging fields.
 */
namespace Welletec.Polynom.Web.Api.Client.Models;

using Welletec.Polynom.Web.Api.Client.Interfaces;

public class MeasureTreeNodeChildrenRequest : MeasureTreeRequest, IMeasureTreeNodeChildrenRequest
{
    #region Public Properties

    public IIdentifiableObject NodeObject { get; set; }

    #endregion Public Properties
}
