/*
 * Filter for standard sizes combining a filter mode and optional text with an Optional
 * assortment-instances flag and a material reference.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Enums;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  public class StandardsizeFilter: IStandardsizeFilter
  {
    public FilterMode FilterMode { get; set; }
    public string? FilterString { get; set; }
    public Optional<bool> HasAssortmentInstances { get; set; }
    public IIdentifiableObject? Material { get; set; }
  }
}
