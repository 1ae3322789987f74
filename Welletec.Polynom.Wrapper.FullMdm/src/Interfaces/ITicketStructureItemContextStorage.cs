using Welletec.Polynom.Common;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common;
using Welletec.Polynom.Wrapper.Common.Exceptions;
using Welletec.Polynom.Wrapper.Common.Extensions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Конфигуратор ответственных за заявку, сконфигурированный на конкретный ТУ
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface ITicketStructureItemContextStorage : IAccountableSecurityElementsContainerOwner
    {
        #region IStructureItem StructureItem

        /// <summary>
        /// ТУ, для которого описан конфигуратор
        /// </summary>
        IStructureItem StructureItem { get; }

        #endregion

        #region IStructureItem InheritedFrom

        /// <summary>
        /// ТУ, от которого унаследованы настройки
        /// </summary>
        IStructureItem InheritedFrom { get; }

        #endregion

        #region IStructureItem IsRoot

        /// <summary>
        /// Является ли данный элемент верхним по иерархии
        /// </summary>
        bool IsRoot { get; }

        #endregion

        #region IStructureItem IsOverriden

        /// <summary>
        /// Признак того, что в данном ТУ стадии согласования переопределены (не наследованные)
        /// </summary>
        bool IsOverriden { get; set; }

        #endregion

        #region IApprovementStage ApprovementStages
        /// <summary>
        /// Этапы согласования
        /// </summary>
        IModelCollection<IApprovementStage> ApprovementStages { get; }
        #endregion

        #region IApprovementStage CreateApprovementStage (string name)

        /// <summary>
        /// Создание этапа согласования  и добавление на тип устройства
        /// </summary>
        /// <returns></returns>
        /// <param name="name"> Имя этапа согласования </param>
        IApprovementStage CreateApprovementStage(string name);

        #endregion

        #region bool CanEditBusinessProcess

        /// <summary>
        /// Признак того, можно ли разрешить редактировать бизнес процесс конкретному типу устройства
        /// </summary>
        bool CanEditBusinessProcess { get; set; }

        #endregion

        /// <summary>
        /// Понятия, назначенные конфигуратору
        /// </summary>
        IModelCollection<IAppointedConcept> AppointedConcepts { get; }

    }
}
