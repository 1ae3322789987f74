// Stand-in for the catalogue engine: IFile, the file contract of the property model (Documents). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents
{
    public interface IFile : IAbleToHaveChangeableName, IAbleToHaveDescription, IPropertyOwner, IModelObject, IDeleteable
    {
        IFilesOwner FilesOwner { get; }

        string Name { get; set; }

        IContractRealization GetContractRealization(IContract contract);

        DateTime CreationDate { get; set; }

        DateTime ModificationDate { get; set; }

        byte[] Body { get; set; }

        int Size { get; }

        bool IsEmpty { get; }
    }
}
