namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions;

    /// <summary>
    /// Определение этапа бизнес-процесса: финальное событие.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public partial interface IFinishEventDefinition : IBusinessProcessItemDefinition, IBusinessProcessItemDefinitionWithInputCommand
    {
        /// <summary>
        /// Обертка определения событий бизнес-процесса.
        /// </summary>
        new Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.IFinishEventDefinition WrapperFinishEventDefinition { get; }
    }
}
