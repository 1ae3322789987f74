using System;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <inheritdoc/>
  [Serializable]
  public class SerialNumbers : ISerialNumbers
  {
    /// <inheritdoc/>
    public int CatalogNumber { get; set; }

    /// <inheritdoc/>
    public int GroupNumber { get; set; }

    /// <inheritdoc/>
    public int ReferenceNumber { get; set; }

    /// <inheritdoc/>
    public int VaultNumber { get; set; }
  }
}
