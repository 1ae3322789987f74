// Stand-in for the catalogue engine: IDocumentOwner, the document owner contract of the property model (Documents). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents
{
    public interface IDocumentOwner
    {
    }
}
