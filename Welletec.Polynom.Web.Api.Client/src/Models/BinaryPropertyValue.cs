#nullable enable

using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IBinaryPropertyValue" />
public class BinaryPropertyValue : RawPropertyValue, IBinaryPropertyValue
{
}
