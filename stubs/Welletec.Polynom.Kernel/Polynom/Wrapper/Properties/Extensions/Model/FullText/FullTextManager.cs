// Stand-in for the catalogue engine: FullTextManager, the full text manager of the property model (FullText). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.FullText
{
    public class FullTextManager
    {
    }
}
