// Stand-in for the catalogue engine: IFile, the file contract of the property model (Documents). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents
{
    public interface IFile
    {
        IFilesOwner FilesOwner { get; }
    }
}
