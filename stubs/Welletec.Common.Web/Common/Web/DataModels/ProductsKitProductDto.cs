// Stand-in for the maker's shared web library: one product of a product kit. Not the real library.
namespace Welletec.Common.Web.DataModels;

public class ProductsKitProductDto
{
    public Guid Id { get; set; }

    public ProductsKitWebServerDto WebServer { get; set; }

    public ProductsKitDatabaseDto Database { get; set; }
}
