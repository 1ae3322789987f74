/*
 * Wraps a properties-model transaction as an API object. The constructor stores the wrapped
 * transaction and builds the identifier from its ObjectId when the ObjectType enum has a
 * Transaction member. Pre-commit, commit and rollback do not touch the wrapped transaction
 * directly. Each one passes this object's Identifier to the registry's TransactionManager, which
 * acts only if that identifier belongs to the active transaction.
 */
namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
	using System;
	
	using Welletec.Polynom.Common.Subscriptions;
	using Welletec.Polynom.Engine.Common.Interfaces;
	using Welletec.Polynom.Wrapper.Common.Extensions.Model;
	using Welletec.Polynom.Wrapper.Common.Extensions.Model.Collections;
	using Welletec.Polynom.Wrapper.GlyphViewer.Extensions.Model;
	using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;
	using Welletec.Polynom.Wrapper.Notifications.Extensions.Model;
	using Welletec.Polynom.Wrapper.Properties.Extensions.Model;
	using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
	using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
	using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents;
	using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
	using Welletec.Polynom.Wrapper.Properties.Extensions.Model.SerialNumbersPackage;
	using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
	using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Transactions;
	using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints;
	using Welletec.Polynom.Wrapper.Security.Extensions.Model;
	using Welletec.Polynom.Wrapper.Tickets.Extensions.Model;
	
	using Attributes;
	using Enums;
	using Helpers;
	using Interfaces;
	using Registries;
	using Resources;
	
	/// <summary>
	/// Класс, представляющий транзакцию изменения модели.
	/// </summary>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	internal class Transaction : ApiObject, ITransaction
	{
		public Transaction(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Transactions.Transaction wrapperTransaction, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
		{
			WrapperTransaction = wrapperTransaction;
			// When the name does not parse, the constructor leaves Identifier unassigned, and that
			// value is what the manager later compares against the active transaction.
			if (Enum.TryParse("Transaction", out ObjectType objectType))
				Identifier = new ApiObjectIdentifier(objectType, WrapperTransaction.ObjectId);
		}
	
		public bool IsActive()
		{
			// Two conditions must both hold. The registry must report this exact wrapper instance
			// as active, compared by reference, so a different wrapper over the same underlying
			// transaction gives false. The wrapped transaction must also still report itself
			// active.
			return ReferenceEquals(Registry.TransactionManager.ActiveTransaction, this) && WrapperTransaction.IsActive;
		}
	
		public void PreCommit()
		{
			// The manager throws WrappersException here, and in Commit and Rollback, when no
			// transaction is active or another transaction is the active one.
			Registry.TransactionManager.PreCommitTransaction(Identifier);
		}
	
		public void Commit()
		{
			Registry.TransactionManager.CommitTransaction(Identifier);
		}
	
		[MetaOperationOptions(OperationOptions.Unsafe)]
		public void Rollback()
		{
			Registry.TransactionManager.RollbackTransaction(Identifier);
		}
	
		public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Transactions.Transaction WrapperTransaction { get; }
	}
}
