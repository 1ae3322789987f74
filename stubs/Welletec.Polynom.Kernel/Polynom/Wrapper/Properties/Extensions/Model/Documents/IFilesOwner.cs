// Stand-in for the catalogue engine: IFilesOwner, the files owner contract of the property model (Documents). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents
{
    public interface IFilesOwner : IPropertyOwner
    {
        IFile AddFile(byte[] body, string name, Guid id);
    }
}
