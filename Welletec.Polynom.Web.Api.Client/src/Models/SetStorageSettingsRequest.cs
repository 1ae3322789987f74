/*
 * Wraps AllowDuplicateNames in Optional, unlike StorageSettingsResponse, which holds a plain CanDo
 * value.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  public class SetStorageSettingsRequest : ISetStorageSettingsRequest
  {
    public Optional<CanDo> AllowDuplicateNames { get; set; }
  }
}
