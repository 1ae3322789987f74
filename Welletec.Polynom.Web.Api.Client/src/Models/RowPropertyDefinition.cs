using System;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <inheritdoc/>
  [Serializable]
  public class RowPropertyDefinition : PropertyDefinition, IRowPropertyDefinition
  {
  }
}
