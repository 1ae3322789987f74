/*
 * Response reporting the storage's duplicate-name setting as a plain CanDo value.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  public class StorageSettingsResponse : IStorageSettingsResponse
  {
    public CanDo AllowDuplicateNames { get; set; }
  }
}
