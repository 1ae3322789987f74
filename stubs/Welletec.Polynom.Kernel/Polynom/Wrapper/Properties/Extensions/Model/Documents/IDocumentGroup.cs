// Stand-in for the catalogue engine: IDocumentGroup, the document group contract of the property model (Documents). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents
{
    public interface IDocumentGroup : IMultiGroup
    {
    }
}
