// Stand-in for the catalogue engine: a data patch of the storage. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;

namespace Welletec.Polynom.Wrapper.Storage.Extensions.Model
{
    public interface IDataPatch : IModelObject, IAbleToHaveId, IAbleToHaveChangeableName, IAbleToHaveDescription
    {
        bool Applied { get; }

        void Apply();

        DateTime DateOfApplied { get; }

        DateTime DateOfCreation { get; }

        string ProductVersion { get; }
    }
}
