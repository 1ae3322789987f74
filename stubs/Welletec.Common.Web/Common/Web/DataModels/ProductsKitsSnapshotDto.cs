// Stand-in for the maker's shared web library: the product kits the SSO server sends. Not the real library.
namespace Welletec.Common.Web.DataModels;

public class ProductsKitsSnapshotDto
{
    public string Timestamp { get; set; } = string.Empty;

    public List<ProductsKitDto> ProductsKits { get; set; } = new();
}
