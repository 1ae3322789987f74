using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Команда бизнес-процесса
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IBusinessProcessCommand : IAbleToHaveName, IApiObject, IApiEntity, ISubscriptionMember, IPublisher, IIdentificable
    {
        /// <summary>
        /// Код иконки.<br/>
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        int IconCode { get; }

        /// <summary>
        /// Комментарий пользователя необходим для выполнения команды.<br/>
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        bool IsUserCommentNeeded { get; }

        /// <summary>
        /// Обертка над объектом-приложением.
        /// </summary>
        Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.Commands.IBusinessProcessCommand WrapperBusinessProcessCommand { get; }

        /// <summary>
        /// Выполнить команду.
        /// </summary>
        /// <param name="comment">Комментарий пользователя.</param>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        void Execute(string? comment);
    }
}
