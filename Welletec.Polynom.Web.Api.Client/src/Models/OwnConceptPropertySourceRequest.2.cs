/*
 * Request that names one object by Identifier, plus a page number and a page size for a paged
 * reply.
 */
namespace Welletec.Polynom.Web.Api.Client.Models;

using Welletec.Polynom.Web.Api.Client.Interfaces;

public class OwnConceptPropertySourceRequest : WebApiRequest, IOwnConceptPropertySourceRequest
{
    #region Public Properties

    public IIdentifiableObject Identifier { get; set; }

    public int PageNumber { get; set; }

    public int PageSize { get; set; }

    #endregion Public Properties
}
