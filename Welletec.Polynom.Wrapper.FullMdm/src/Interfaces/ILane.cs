// ReSharper disable once CheckNamespace
namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.Common.Extensions.Model;
    using Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses;

    /// <summary>
    /// A business process lane with a definition and items placed on it. It has a settable assigned
    /// user, a collection of available users, and an operation marked Unsafe to add one more.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface ILane : IApiObject
    {
        Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.ILane WrapperLane { get; }

        ILaneDefinition Definition { get; }

        IModelCollection<IBusinessProcessItem> BusinessProcessItems { get; }

        /// <summary>
        /// Settable, unlike the other members.
        /// </summary>
        IUser User { get; set; }

        /// <summary>
        /// Read-only collection; users are added through AddAvailableUser.
        /// </summary>
        IModelCollection<IUser> AvailableUsers { get; }

        /// <summary>
        /// Marked Unsafe in its operation options.
        /// </summary>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        void AddAvailableUser(IUser user);
    }
}
