// Stand-in for the catalogue engine: IDocumentCatalog, the document catalog contract of the property model (Documents). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents
{
    public interface IDocumentCatalog
    {
    }
}
