// Stand-in for the catalogue engine: IOwnedDocument, the owned document contract of the property model (Documents). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents
{
    public interface IOwnedDocument : IModelObject
    {
        IDocument Document { get; }

        IDocumentOwner DocumentOwner { get; }
    }
}
