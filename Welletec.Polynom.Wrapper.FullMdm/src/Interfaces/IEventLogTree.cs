namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using System;
    using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.TreeView;
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;

    /// <summary>
    /// Корневое дерево журнала регистрации.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public partial interface IEventLogTree : ITree
    {
        /// <summary>
        /// Фильтр записей журнала по дате c...
        /// </summary>
        DateTime? FilteredFrom { get; }

        /// <summary>
        /// Фильтр записей журнала по дате по...
        /// </summary>
        DateTime? FilteredTo { get; }

        /// <summary>
        /// Обертка дерева журнала регистрации.
        /// </summary>
        new EventLogTree WrapperEventLogTree { get; }

        /// <summary>
        /// Применить фильтр.
        /// </summary>
        /// <param name="filterString">Содержит фильтруемые сигнатуры.</param>
        /// <param name="from">Начало интервала.</param>
        /// <param name="to">Конец интервала.</param>
        void Filter(string filterString, DateTime? from, DateTime? to);
    }
}
