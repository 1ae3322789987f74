// Stand-in for the catalogue engine: the storage: its version and data patches. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Storage;

namespace Welletec.Polynom.Wrapper.Storage.Extensions.Model
{
    public interface IStorage : IModelObject, IAbleToHaveId
    {
        IModelCollection<IDataPatch> AllDataPatches { get; }

        CanDoEnum CanCreateClassificationItemDuplicate { get; set; }

        CanDoEnum CanCreatePropertyDefinitionDuplicate { get; set; }

        DateTime DateOfCreation { get; }

        CanDoEnum DoAutoCreatePart { get; set; }

        bool DoRecalculateDoubleAfterMeasureUnitChanged { get; set; }

        string ElementFactoryConnectionSettings { get; set; }

        string ProductModelLibrary { get; set; }

        string Version { get; }
    }
}
