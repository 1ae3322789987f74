/*
 * Identifier request that carries an optic value object, which stays null until assigned.
 */
namespace Welletec.Polynom.Web.Api.Client.Models;

using Welletec.Polynom.Web.Api.Client.Interfaces;

public class OpticPropertyValueRequest : IdentifierRequest, IOpticPropertyValueRequest
{
    #region Public Properties

    public IOpticValue Value { get; set; }

    #endregion Public Properties
}
