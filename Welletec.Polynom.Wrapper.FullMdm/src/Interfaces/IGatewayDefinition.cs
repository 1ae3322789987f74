// ReSharper disable once CheckNamespace
namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions;

    /// <summary>
    /// A business process item definition for a gateway that exposes the underlying gateway
    /// definition object from the business process definitions model.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IGatewayDefinition : IBusinessProcessItemDefinition
    {
        /// <summary>
        /// Fully qualified, because the short name IGatewayDefinition in this namespace means this
        /// interface.
        /// </summary>
        Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.IGatewayDefinition WrapperGatewayDefinition { get; }
    }
}
