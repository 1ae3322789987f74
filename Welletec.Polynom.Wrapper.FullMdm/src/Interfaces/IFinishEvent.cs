namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses;

    /// <summary>
    /// Этап бизнес-процесса: финальное событие.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public partial interface IFinishEvent : IBusinessProcessItem
    {
        /// <summary>
        /// Обертка событий бизнес-процесса.
        /// </summary>
        new Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IFinishEvent WrapperFinishEvent { get; }
    }
}
