// ReSharper disable once CheckNamespace
namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.FullMdm.Enums;
    using Welletec.Polynom.Wrapper.Common.Extensions.Model;
    using Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions;

    /// <summary>
    /// Lane definition inside a business-process definition: who performs the lane's work, for what
    /// purpose, and with what permissions.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface ILaneDefinition : IApiObject
    {
        Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.ILaneDefinition WrapperLaneDefinition { get; }

        /// <summary>
        /// Тип исполнителей дорожки
        /// </summary>
        LaneDefinitionType LaneDefinitionType { get; }

        /// <summary>
        /// Назначение исполнителя дорожки
        /// </summary>
        string Nature { get; }

        /// <summary>
        /// Права, которые имеют исполнители, принадлежащие дорожке
        /// </summary>
        LanePermissions Permissions { get; }

        #region Property implementation
        /// <summary>
        /// Определение бизнес-процесса, к которому относится дорожка
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        IBusinessProcessDefinition BusinessProcessDefinition { get; }

        /// <summary>
        /// Определения элементов бизнес-процесса, размещенных на дорожке
        /// </summary>
        IModelCollection<IBusinessProcessItemDefinition> BusinessProcessItemDefinitions { get; }

        /// <summary>
        /// Назначение исполнителя дорожки - инициация
        /// </summary>
        bool IsNatureInitiation { get; }

        /// <summary>
        /// Назначение исполнителя дорожки - исполнение
        /// </summary>
        bool IsNatureExecution { get; }

        /// <summary>
        /// Назначение исполнителя дорожки - согласование
        /// </summary>
        bool IsNatureApproving { get; }

        /// <summary>
        /// Назначение исполнителя дорожки - завершение
        /// </summary>
        bool IsNatureFinish { get; }

        #endregion Property implementation
    }
}
