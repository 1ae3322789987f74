// Stand-in for the catalogue engine: IDocumentOwner, the document owner contract of the property model (Documents). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents
{
    public interface IDocumentOwner : IAbleToHaveId
    {
        IModelCollection<IOwnedDocument> AllDocuments { get; }

        IModelCollection<IDocument> Documents { get; }
    }
}
