// Stand-in for the catalogue engine: the table of similar characters. Not the real engine.
namespace Welletec.Polynom.Wrapper.Storage.Extensions.Model.SimilarCharacters
{
    public interface ISimilarCharactersTable
    {
    }
}
