// Stand-in for the catalogue engine: a data patch of the storage. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Storage.Extensions.Model
{
    public interface IDataPatch : IModelObject, IAbleToHaveId, Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription, Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName
    {
        bool Applied { get; }

        void Apply();

        DateTime DateOfApplied { get; }

        DateTime DateOfCreation { get; }

        string Description { get; set; }

        string Name { get; }

        string ProductVersion { get; }
    }
}
