// Stand-in for the catalogue engine: IDocument, the document contract of the property model (Documents). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents
{
    public interface IDocument
    {
        IDocumentGroup OwnerGroup { get; }
    }
}
