using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using PropertiesModelBpDefinitions = Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// An object that stores meta-information of transitions between BP operators
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface ISequenceFlowDefinition : IBusinessProcessItemDefinition
    {
        /// <summary>
        /// Represents a wrapper throughput definition in workflow-process
        /// </summary>
        PropertiesModelBpDefinitions.ISequenceFlowDefinition WrapperSequenceFlowDefinition { get; }


        /// <summary>
        /// Name command of the object to invoke
        /// </summary>
        string CommandName { get; }


        /// <summary>
        /// Icon codes for the command
        /// </summary>
        int CommandIconCode { get; }
    }
}
