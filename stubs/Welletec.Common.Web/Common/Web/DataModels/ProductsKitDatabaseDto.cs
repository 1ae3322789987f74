// Stand-in for the maker's shared web library: the database of a kit's product. Not the real library.
namespace Welletec.Common.Web.DataModels;

public class ProductsKitDatabaseDto
{
    public string Configuration { get; set; }
}
