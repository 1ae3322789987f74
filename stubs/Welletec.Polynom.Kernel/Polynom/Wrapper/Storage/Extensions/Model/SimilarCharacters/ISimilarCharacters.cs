// Stand-in for the catalogue engine: a set of characters that count as similar. Not the real engine.
namespace Welletec.Polynom.Wrapper.Storage.Extensions.Model.SimilarCharacters
{
    public interface ISimilarCharacters
    {
    }
}
