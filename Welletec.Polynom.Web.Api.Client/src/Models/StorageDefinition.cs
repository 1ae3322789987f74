/*
 * Storage description pairing a display name with a Guid id; both default to empty values.
 */
using System;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  public class StorageDefinition : IStorageDefinition
  {
    public string DisplayName { get; set; } = string.Empty;
    public Guid StorageId { get; set; } = Guid.Empty;
  }
}
