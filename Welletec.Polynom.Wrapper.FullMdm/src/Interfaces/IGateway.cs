// ReSharper disable once CheckNamespace
namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses;

    /// <summary>
    /// A business process item for a gateway, marked ShouldBeGenerated, that exposes the underlying
    /// gateway object it stands for.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IGateway : IBusinessProcessItem
    {
        /// <summary>
        /// Fully qualified, since the short name IGateway here resolves to this interface.
        /// </summary>
        Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IGateway WrapperGateway { get; }
    }
}
