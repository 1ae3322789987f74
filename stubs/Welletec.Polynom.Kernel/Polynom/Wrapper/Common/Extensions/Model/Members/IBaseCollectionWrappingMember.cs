// Stand-in for the catalogue engine: a member of a model object that shows a collection as a collection of other objects. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;

public interface IBaseCollectionWrappingMember<out TResult> : IModelCollection<TResult>
{
    IModelCollection<TResult> Collection { get; }
}
