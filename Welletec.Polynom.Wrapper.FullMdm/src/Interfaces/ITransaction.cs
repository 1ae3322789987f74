using Welletec.Polynom.Common;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common;
using Welletec.Polynom.Wrapper.Common.Exceptions;
using Welletec.Polynom.Wrapper.Common.Extensions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Transactions;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>Транзакция</summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface ITransaction : IApiObject, IDisposable
    {
        #region Transaction WrapperTransaction

        /// <summary>
        /// Возвращает транзакцию с использованием обертки
        /// </summary>
        Transaction WrapperTransaction { get; }

        #endregion

        #region Commit
        /// <summary>
        /// Успешное завершение транзакции
    
        /// </summary>
        void Commit();

        #endregion

        #region Rollback

        /// <summary>
        /// Откат транзакции
        /// </summary>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        void Rollback();
        #endregion

        #region IsActive

        /// <summary>
        /// Возвращает, активна ли транзакция
        /// </summary>
        bool IsActive();

        #endregion

        #region PreCommit
        /// <summary>
        /// Выполнение предфиксации состояния интегральной транзакции 
        /// </summary>
        void PreCommit();
        #endregion
    }
}
