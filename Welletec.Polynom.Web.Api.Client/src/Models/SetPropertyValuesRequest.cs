/*
 * Request describing changes to one owner's property values: concepts to add, concepts and
 * properties to delete, and property items to set.
 */
using System.Collections.Generic;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  public class SetPropertyValuesRequest : WebApiRequest, ISetPropertyValuesRequest
  {
    /// <summary>
    /// Each list here starts empty, so only the categories in use need filling.
    /// </summary>
    public List<IIdentifiableObject> AddedOwnConcepts { get; set; } = [];
    public List<IIdentifiableObject> DeletedDynamicProperties { get; set; } = [];
    public List<IIdentifiableObject> DeletedOwnConcepts { get; set; } = [];
    public List<IIdentifiableObject> DeletedOwnProperties { get; set; } = [];
    public IIdentifiableObject? Owner { get; set; }
    public IAblePropertyValuesRequest? Values { get; set; }
    public List<IPropertyValueItem> Properties { get; set; } = [];
  }
}
