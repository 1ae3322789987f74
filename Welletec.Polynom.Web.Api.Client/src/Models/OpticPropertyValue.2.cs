/*
 * Property value whose payload is an optic value object, null until assigned.
 */
namespace Welletec.Polynom.Web.Api.Client.Models;

using Welletec.Polynom.Web.Api.Client.Interfaces;

public class OpticPropertyValue : PropertyValue, IOpticPropertyValue
{
    #region Public Properties

    public IOpticValue Value { get; set; }

    #endregion Public Properties
}
