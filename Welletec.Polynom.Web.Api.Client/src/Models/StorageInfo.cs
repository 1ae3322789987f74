/*
 * Storage details with name, version, creation date and id; date and id default to
 * DateTime.MinValue and Guid.Empty.
 */
using System;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  public class StorageInfo : IStorageInfo
  {
    public DateTime DateOfCreation { get; set; } = DateTime.MinValue;
    public string? Name { get; set; }
    public Guid StorageId { get; set; } = Guid.Empty;
    public string? Version { get; set; }
  }
}
