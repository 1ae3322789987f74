// Stand-in for the catalogue engine: a model object that can be deleted. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model;

public interface IDeleteable
{
    void Delete();

    /// <summary> Raised once the object is deleted. </summary>
    event EventHandler Deleted;
}
