using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using PropertiesModelBusinessProcesses = Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Object type "Sequence flow" is transition of the process from one block to another
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface ISequenceFlow : IBusinessProcessItem
    {
        /// <summary>
        /// Represents a object type "Sequence flow"
        /// </summary>
        PropertiesModelBusinessProcesses.ISequenceFlow WrapperSequenceFlow { get; }
    }
}
