/*
 * Coordinates model transactions for the API layer on top of the properties-model transaction
 * manager, which it looks up through the object space on every access. Open must run first: it
 * takes the transaction logger and subscribes to the before-last-commit event, and Dispose clears
 * the underlying manager and unsubscribes. Commit, pre-commit and rollback each check under a
 * shared lock that the given identifier belongs to the active transaction, then delegate and log.
 * Just before the underlying last commit, the event handler stamps change and creation properties
 * and serial numbers on objects that were modified automatically but not by hand.
 */
namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
	using System;
	using System.Drawing.Drawing2D;
	using System.Drawing.Imaging;
	using System.Collections.Generic;
	using System.IO;
	using System.IO.Compression;
	using System.Linq;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;

	using Welletec.Polynom.Common;
	using Welletec.Polynom.Common.Values;
	using Welletec.Polynom.Common.Subscriptions;
	using Welletec.Polynom.Engine;
	using Welletec.Polynom.Engine.Common;
	using Welletec.Polynom.Engine.Common.Interfaces;
	using Welletec.Polynom.Engine.Core;
	using Welletec.Polynom.Engine.Core.Entity;
	using Welletec.Polynom.Engine.Core.Entity.ObjectSpace;
	using Welletec.Polynom.Engine.DataLayer;
	using Welletec.Polynom.Engine.Orm;
	using Welletec.Polynom.Tools;
	using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation;
	using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
	using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
	using Welletec.Polynom.Wrapper.Common.Extensions.Model;
	using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
	using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;
	using Welletec.Polynom.Wrapper.Notifications.Extensions.Model;
	using Welletec.Polynom.Wrapper.Properties.Extensions.Model;
	using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
	using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
	using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents;
	using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links;
	using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
	using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties;
	using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
	using Welletec.Polynom.Wrapper.Properties.Extensions.Model.SerialNumbersPackage;
	using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
	using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Transactions;
	using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints;
	using Welletec.Polynom.Wrapper.Security.Extensions.Model;
	using IUser = Welletec.Polynom.Wrapper.Security.Extensions.Model.IUser;
	using Welletec.Polynom.Wrapper.Storage.Extensions.Model;
	using Welletec.Polynom.Wrapper.Tickets.Extensions.Model;
	using Welletec.Polynom.Wrapper.FullMdm.Helpers;

	using Attributes;
	using EventLog;
	using Enums;
	using Interfaces;
	using Registries;
	using Resources;
	using IPropertyOwner = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner;
	using IConcept = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept;
	using IElement = Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IElement;
	using IDocument = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IDocument;
	using IGroup = Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IGroup;
	using IViewpoint = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints.IViewpoint;
	using IPropertyDefinition = Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.IPropertyDefinition;
	using IContractPropertySource = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContractPropertySource;
	using ISerialNumberOwner = Welletec.Polynom.Wrapper.Properties.Extensions.Model.SerialNumbersPackage.ISerialNumberOwner;

	/// <summary>
	/// Менеджер транзакций.
	/// </summary>
	public class TransactionManager : IDisposable
	{
	
	
		/* Constructors */
	
		public TransactionManager(IFullMdmRegistry fullMdmRegistry)
		{
			_fullMdmRegistry = fullMdmRegistry;
		}
	
	
		/* Private methods */
	
		public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Transactions.TransactionManager? Manager =>
			  _fullMdmRegistry.ObjectSpace?.
			  EnsureWrappersData(_fullMdmRegistry.PropertiesModelRegistry).
			  TransactionManager;
	
		/// <summary>
		/// Throws WrappersException when no transaction is active, or when the active one's mapped
		/// API identifier differs from transactionId. For example, committing A while B is active
		/// fails with the message naming A. Callers already hold _syncObj, and taking it again
		/// works because Monitor locks are reentrant.
		/// </summary>
		private void CheckActiveTransaction(ApiObjectIdentifier transactionId)
		{
			lock (_syncObj)
			{
				Welletec.Polynom.Wrapper.Properties.Extensions.Model.Transactions.Transaction? transaction = Manager.GetActiveTransaction();
				if (transaction == null)
					throw new WrappersException(
					  ErrorResources.NoActiveTransaction);
				if (!_fullMdmRegistry.ObjectIdMapper.GetFullMdmApiObjectIdentifier(transaction).Equals(transactionId))
					throw new WrappersException(
					  string.Format(
					  ErrorResources.NoActiveTransactionWithParam, transactionId));
			}
		}
	
		/// <summary>
		/// With no current user the result is null, so the Editor and Creator values assigned from
		/// it are null as well.
		/// </summary>
		private static string? GetUserInfo(IUser? currentUser)
		{
			if (currentUser == null)
				return null;
	
			return currentUser.DisplayName;
		}
	
		/// <summary>
		/// One timestamp value and one user-name value are built before the loop and shared by
		/// every property assigned in it, so all objects stamped during one commit get the same
		/// time. Only live owners that are elements, documents, groups or viewpoints are stamped;
		/// the default branch skips any other owner type.
		/// </summary>
		private void OnBeforeCommitLastTransaction(object? sender, BeforeLastCommitEventArgs eventArgs)
		{
			IPropertiesModelRegistry propertiesModelRegistry = _fullMdmRegistry.PropertiesModelRegistry;
	
			DateTimePropertyValueProxy propertyValueProxyDateTime = new DateTimePropertyValueProxy(
				DateTime.Now, true, propertiesModelRegistry.CommonModelRegistry, null);
			StringPropertyValueProxy propertyValueProxyString	  = new StringPropertyValueProxy(
				GetUserInfo(propertiesModelRegistry.SecurityModelRegistry.SecurityManager.CurrentUser),
				propertiesModelRegistry.CommonModelRegistry, null);
	
			foreach (IPropertyOwner propertyOwner in eventArgs.AutoModifiedObjectSet.OfType<IPropertyOwner>())
			{
				if (! propertyOwner.IsAlive)
					continue;
	
				IPropertyDefinitionsPackageRegistry propertyDefinitionsPackageRegistry  = propertiesModelRegistry.PropertyDefinitionsPackageRegistry;
				IConceptsPackageRegistry			conceptsPackageRegistry				= propertiesModelRegistry.ConceptsPackageRegistry;
				IConcept? conceptFromOwner;
				switch (propertyOwner)
				{
					case IElement: conceptFromOwner = conceptsPackageRegistry.ElementConcept; break;
					case IDocument: conceptFromOwner = conceptsPackageRegistry.DocumentConcept; break;
					case IGroup: conceptFromOwner = conceptsPackageRegistry.GroupConcept; break;
					case IViewpoint: conceptFromOwner = conceptsPackageRegistry.ViewpointConcept; break;
					default: continue;
				}
	
				// Example: a new element outside import mode gets DateOfLastChange, Editor,
				// Creator and DateOfCreation. A new group gets the same set without Editor. In
				// import mode, only DateOfLastChange is added.
				List<IPropertyDefinition> propDefs = new List<IPropertyDefinition>();
				bool isImporter = Manager.IsImporter;
				propDefs.Add(propertyDefinitionsPackageRegistry.DateOfLastChangePropDef);
				if (! ReferenceEquals(conceptFromOwner, conceptsPackageRegistry.GroupConcept) && ! isImporter)
					propDefs.Add(propertyDefinitionsPackageRegistry.Editor);
				if (propertyOwner.ObjectState == ObjectState.New && ! isImporter)
					propDefs.AddRange([
						propertyDefinitionsPackageRegistry.Creator,
						propertyDefinitionsPackageRegistry.DateOfCreationPropDef
					]);
	
				// Definitions the user set by hand on this object are excluded, so automatic
				// values never overwrite them. An owner missing from the manual set gets an empty
				// collection, and every definition in propDefs applies.
				if (!eventArgs.ManualModifiedObjectSet.TryGetValue(propertyOwner, out var manualPropDefs))
				{
					manualPropDefs = [];
				}
	
				// For each remaining definition, the first contract property source detected for
				// the owner's concept is used to create the conceptual property. A definition with
				// no such source is dropped without error.
				foreach (var property in propDefs
					.Where(propDef => !manualPropDefs.Contains(propDef))
					.Select(propDef => propertiesModelRegistry.OwnershipPackageRegistry.DetectPropertyQualifiers(conceptFromOwner, propDef).OfType<IContractPropertySource>().FirstOrDefault())
					.Where(contractPropertySource => contractPropertySource != null)
					.Select(contractPropertySource => propertiesModelRegistry.OwnershipPackageRegistry.ModelObjectsFactory.CreateConceptualProperty(propertyOwner, contractPropertySource, OwnerPropertyOptions.Create))
				)
				{
					// Date-time definitions receive the shared timestamp; every other definition
					// receives the user name.
					property.Assign(property.Definition is IDateTimePropertyDefinition ? propertyValueProxyDateTime : propertyValueProxyString, null, 0);
				}
			}
	
			// AutoSerialNumberOwners and AutoSerialNumberFlags are read at the same index, so they
			// must be parallel lists and the flags list at least as long. Dead owners and owners
			// whose numbers were set manually are skipped.
			for (int i = 0; i < eventArgs.AutoSerialNumberOwners.Count; i++)
			{
				ISerialNumberOwner serialNumberOwner		= eventArgs.AutoSerialNumberOwners[i];
				SerialNumberFlags  serialNumberFlag	= eventArgs.AutoSerialNumberFlags[i];
				if (!serialNumberOwner.IsAlive || eventArgs.ManualSerialNumberOwners.Contains(serialNumberOwner)) continue;
				serialNumberOwner.SetSerialNumbers(serialNumberFlag, true);
			}
	
			propertiesModelRegistry.CleanUnusedPropValues();
		}
	
	
		/* Public methods */
	
		/// <summary>
		/// Выполнить открытие.
		/// </summary>
		public void Open()
		{
			// Must run before StartTransaction, CommitTransaction and RollbackTransaction, which
			// use the _transactionLogger assigned here. Each call subscribes the handler once
			// more.
			lock (_syncObj)
			{
				_transactionLogger = _fullMdmRegistry.EventLoggersSource.TransactionLogger;
				Manager.BeforeLastCommit += OnBeforeCommitLastTransaction;
			}
		}
	
		/// <summary>
		/// Запустить транзакцию.
		/// </summary>
		public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Transactions.Transaction StartTransaction()
		{
			lock (_syncObj)
			{
				// The beginning is logged only after the underlying start returns, so a start that
				// throws leaves no log entry.
				var transaction = Manager.StartTransaction();

				_transactionLogger.LogTransactionBeginning();
	       
				return transaction;
			}
		}
	
		/// <summary>
		/// Активная транзакция модели, если она есть.
		/// </summary>
		public ITransaction ActiveTransaction
		{
			get
			{
				lock (_syncObj)
				{
					// The result of GetActiveTransaction, which may be null, is passed to the
					// factory unchanged, and a wrapper is requested on every read.
					return _fullMdmRegistry.Factory.CreateTransaction(Manager.GetActiveTransaction());
				}
			}
		}
	
		/// <summary>
		/// Подтвердить транзакцию.
		/// </summary>
		public void CommitTransaction(ApiObjectIdentifier transactionId)
		{
			lock (_syncObj)
			{
				// The identifier is checked before the logger runs the commit delegate, so a
				// mismatched identifier throws with neither a commit nor a log entry.
				CheckActiveTransaction(transactionId);
	           
				// Лог записи
				_transactionLogger.LogTransactionCommiting(() => Manager.CommitTransaction());
			}
		}
	
		/// <summary>
		/// Предподтвердить транзакцию.
		/// </summary>
		public void PreCommitTransaction(ApiObjectIdentifier transactionId)
		{
			lock (_syncObj)
			{
				CheckActiveTransaction(transactionId);
				
				// Unlike commit and rollback, pre-commit writes nothing to the transaction log.
				Manager.PreCommitTransaction();
			}
		}
	
		/// <summary>
		/// Откатить транзакцию.
		/// </summary>
		public void RollbackTransaction(ApiObjectIdentifier transactionId)
		{
			lock (_syncObj)
			{
				// The rollback runs before the logging call, so a rollback that throws is not
				// logged.
				CheckActiveTransaction(transactionId);
	       
				// Откат
				Manager.RollbackTransaction();
	           
				// Лог событий
				_transactionLogger.LogTransactionRollingBack();
			}
		}
	
		/// <summary>
		/// The _disposed flag makes repeated calls return at once. When the registry no longer has
		/// an object space, Manager is null and both the clear and the unsubscribe are skipped.
		/// </summary>
		public void Dispose()
		{
			if (_disposed)
				return;
			_disposed = true;
			lock (_syncObj)
			{
				var transactionManager = Manager;
				if (transactionManager != null)
				{
					transactionManager.Clear();
					transactionManager.BeforeLastCommit -= OnBeforeCommitLastTransaction;
				}
			}
	
			GC.SuppressFinalize(this);
		}
	
	
		/* Private data */

		private readonly IFullMdmRegistry _fullMdmRegistry;
	    /// <summary>
	    /// Null until Open assigns it.
	    /// </summary>
	    private TransactionLogger         _transactionLogger;
        private bool                      _disposed;

        /// <summary>
        /// Guards Open, StartTransaction, ActiveTransaction, the commit, pre-commit and rollback
        /// operations, and the cleanup in Dispose.
        /// </summary>
        private readonly object			  _syncObj = new object();
	}
}
