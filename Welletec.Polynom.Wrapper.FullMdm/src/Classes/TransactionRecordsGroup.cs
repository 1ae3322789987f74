/*
 * Exposes a transaction records group from the event-log model as an API object, reading its name,
 * results, user and child groups from the wrapped group on every access. The constructor stores
 * the wrapped group and subscribes the main property subscriber to it at middle priority. It then
 * builds the identifier from the group's ObjectId when the ObjectType enum has a matching member.
 * The timed-group, records-group and deletable views all return the same wrapped instance, and
 * deletion, liveness checks and derived-signing are forwarded to it.
 */
namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
	using System;
	
	using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
	using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
	using ITransactionRecordsGroup = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITransactionRecordsGroup;
	using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links;
	
	using Welletec.Polynom.Common.Subscriptions;
	
	using Attributes;
	using Enums;
	using Helpers;
	using Interfaces;
	using Registries;
	using Welletec.Polynom.Wrapper.Common.Extensions.Model;

	/// <summary>
    /// Группа транзакций
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class TransactionRecordsGroup : TimedRecordsGroup, ITransactionRecordsGroup
    {
		public TransactionRecordsGroup(EventLogRecords.Extensions.Model.ITransactionRecordsGroup wrapperTransactionRecordsGroup, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(wrapperTransactionRecordsGroup, registry, subscriptionsManager, objectIdMapper)
        {
            WrapperTransactionRecordsGroup = wrapperTransactionRecordsGroup;
			MainPropertySubscriber.SubscribeTo(WrapperTransactionRecordsGroup, new SubscriptionInfo(SubscriptionPriority.Middle));
			if (Enum.TryParse("TransactionRecordsGroup", out ObjectType objectType))
				Identifier = new ApiObjectIdentifier(objectType, WrapperTransactionRecordsGroup.ObjectId);
		}
		
		public override ObjectStorageType WrapperStorageType
		{
			// Storage type and write access are read from the wrapped group on each access, so
			// they reflect its current state rather than a value captured at construction.
			get { return WrapperTransactionRecordsGroup.StorageType.ToObjectStorageType(); }
		}
	
		public override bool WrapperWriteAccess
		{
			get { return WrapperTransactionRecordsGroup.WriteAccess; }
		}
		
		
        #region ITransactionRecordsGroup Members
	
	    public IModelCollection<ITransactionRecordsGroup> TransactionRecordsGroups
	    {
		    // The collection member is created on first access and then reused, so later reads
		    // return the same collection over the wrapped group's child groups.
		    get { return (_transactionRecordsGroupsMember ?? (_transactionRecordsGroupsMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.ITransactionRecordsGroup, ITransactionRecordsGroup>(WrapperTransactionRecordsGroup.TransactionRecordsGroups, this, "TransactionRecordsGroups"))).Collection; }
	    }
	
	    [MetaMemberType(MemberTypes.Attribute)]
		public String Name
		{
			get { return WrapperTransactionRecordsGroup.Name; }
		}
	
	    [MetaMemberType(MemberTypes.Attribute)]
		public TransactionRecordsGroupResult TransactionResult
		{
			// Reads the wrapped TransactionResult, whereas Result below reads the wrapped Result;
			// both go through the same conversion.
			get { return WrapperTransactionRecordsGroup.TransactionResult.ToTransactionRecordsGroupResult(); }
		}
	
	    [MetaMemberType(MemberTypes.Role)]
		public IUser User
		{
			// The factory result is cast with as, so an object that is not an IUser yields null
			// instead of an exception.
			get { return Registry.Factory.Create(WrapperTransactionRecordsGroup.User) as IUser; }
		}
	
	    [MetaMemberType(MemberTypes.Attribute)]
		public TransactionRecordsGroupResult Result
		{
			get { return WrapperTransactionRecordsGroup.Result.ToTransactionRecordsGroupResult(); }
		}
	
        public Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.ITransactionRecordsGroup WrapperTransactionRecordsGroup { get; }
	

	    #endregion

        #region ITimedRecordsGroup Members

        public Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.ITimedRecordsGroup WrapperTimedRecordsGroup
        {
            get { return WrapperTransactionRecordsGroup; }
        }

        #endregion

        #region IRecordsGroup Members

        public Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.IRecordsGroup WrapperRecordsGroup
        {
            get { return WrapperTransactionRecordsGroup; }
        }

        #endregion

	    #region IDeleteableApiObject Members
	  
	    public Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject
	    {
		    get { return WrapperTransactionRecordsGroup; }
	    }
	  
	    /// <summary>
	    /// Deletion acts on the wrapped group directly.
	    /// </summary>
	    public void Delete() { WrapperTransactionRecordsGroup.Delete(); }
	  
	    #endregion
	
	   
		public override bool WrapperIsAlive()
	    {
		    // A null wrapped group counts as not alive.
		    return WrapperTransactionRecordsGroup?.IsAlive ?? false;
	    }

	    public override void WrapperSignAllDerived()
	    {
		    // Base signing runs first, then the wrapped group is signed unless it is null.
		    base.WrapperSignAllDerived();
		    WrapperTransactionRecordsGroup?.SignAllDerived();
	    }
	    
	    #region Private data

		/// <summary>
		/// Null until TransactionRecordsGroups is first read.
		/// </summary>
		private ICollectionWrappingMember<ITransactionRecordsGroup> _transactionRecordsGroupsMember;

		#endregion
    }
}
