// Stand-in for the catalogue engine: the table of the characters the searches take for one another. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Storage.Extensions.Model.SimilarCharacters
{
    public interface ISimilarCharactersTable : ISimilarCharacters
    {
        void AddSimilarCharacters(char source, char similar);

        void DeleteSimilarCharacters(char source);

        IModelCollection<ISimilarCharacters> SimilarCharactersItems { get; }
    }
}
