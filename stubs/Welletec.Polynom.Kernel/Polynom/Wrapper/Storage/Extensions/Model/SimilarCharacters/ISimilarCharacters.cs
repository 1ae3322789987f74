// Stand-in for the catalogue engine: a pair of characters the searches take for one another. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Storage.Extensions.Model.SimilarCharacters
{
    public interface ISimilarCharacters : IModelObject, IDeleteable
    {
        char SimilarSymbol { get; set; }

        char SourceSymbol { get; set; }

        bool UseTable { get; set; }
    }
}
