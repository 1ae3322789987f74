// Stand-in for the maker's shared web library: one product kit of the SSO server. Not the real library.
namespace Welletec.Common.Web.DataModels;

public class ProductsKitDto
{
    public Guid Id { get; set; }

    public string Name { get; set; }

    public List<ProductsKitProductDto> Products { get; set; }
}
