// Stand-in for the maker's shared web library: the web server of a kit's product. Not the real library.
namespace Welletec.Common.Web.DataModels;

public class ProductsKitWebServerDto
{
    public string Identifier { get; set; }

    public string RemoteAddress { get; set; }
}
