// Stand-in for the catalogue engine: ICatalogWithSecurity, the catalog with security contract of the property model (Catalogization.Security). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security
{
    public interface ICatalogWithSecurity : IStructureItemWithSecurity
    {
    }
}
