// Stand-in for the catalogue engine: the registry of the storage model. Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Storage.Extensions.Model.SimilarCharacters;

namespace Welletec.Polynom.Wrapper.Storage.Extensions.Model
{
    public interface IStorageModelRegistry
    {
        bool CheckSimilarName(IPropertyOwner propertyOwner, string name);

        IDataPatch CreateDataPatch();

        IDataPatch CreateDataPatch(Guid id);

        ISimilarCharactersTable SimilarCharactersTable { get; }

        IStorage StorageOptions { get; }
    }
}
