/*
 * Wraps a properties-model transaction. Pre-commit, commit and rollback go to the registry's
 * TransactionManager, keyed by this object's Identifier, rather than to the wrapped transaction.
 * Being active needs this exact wrapper to be the manager's active transaction. Dispose relies on
 * that check to roll back an unfinished transaction.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

using ApiObject = Welletec.Polynom.Wrapper.FullMdm.Classes.ApiObject;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal class Transaction
    : ApiObject
    , ITransaction
{
    public Transaction(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Transactions.Transaction wrapperTransaction, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
        : base(subscriptionsManager, objectIdMapper, registry)
    {
        WrapperTransaction = wrapperTransaction;
        if (Enum.TryParse("Transaction", out ObjectType objectIdentifier))
            Identifier = new ApiObjectIdentifier(objectIdentifier, WrapperTransaction.ObjectId);
    }

    #region Implementation of ITransaction

    public bool IsActive()
    {
        // Uses reference equality, so another wrapper instance around the same transaction counts
        // as inactive. The wrapped transaction must also report itself active.
        return ReferenceEquals(Registry.TransactionManager.ActiveTransaction, this) && WrapperTransaction.IsActive;
    }

    public void PreCommit()
    {
        Registry.TransactionManager.PreCommitTransaction(Identifier!);
    }

    public void Commit()
    {
        Registry.TransactionManager.CommitTransaction(Identifier!);
    }

    /// <summary>
    /// Rollback carries the Unsafe operation option in its metadata.
    /// </summary>
    [MetaOperationOptions(OperationOptions.Unsafe)]
    public void Rollback()
    {
        Registry.TransactionManager.RollbackTransaction(Identifier!);
    }

    #endregion

    /// <summary>
    /// A transaction still active when disposed (neither committed nor rolled back) is rolled back.
    /// </summary>
    public void Dispose()
    {
        // Disposing after a commit or a rollback does nothing, provided IsActive has turned false
        // by then.
        if (IsActive())
            Rollback();
    }

    public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Transactions.Transaction WrapperTransaction { get; }
}
