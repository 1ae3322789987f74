// ReSharper disable once CheckNamespace
namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.Common.Extensions.Model;
    using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
 
    /// <summary>
    /// Group owner: exposes its child groups as a model collection, together with the underlying
    /// group owner object this interface stands for.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IGroupOwner : IBaseGroupOwner
    {
        /// <summary>
        /// Typed as IGroup, narrower than the base group owner's contract.
        /// </summary>
        IModelCollection<IGroup> Groups { get; }

        /// <summary>
        /// Fully qualified to keep it apart from this interface's own name.
        /// </summary>
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IGroupOwner WrapperGroupOwner { get; }
    }
}
