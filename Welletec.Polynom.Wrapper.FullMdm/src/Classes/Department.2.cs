/*
 * Exposes a wrapped security-model department through the IDepartment API, forwarding reads and
 * writes to the object passed to the constructor. Creation, renaming, moving and deletion go
 * through the registry's event loggers, which receive the actual operation as a delegate, while
 * Phone and Web are written straight to the wrapped object without logging. New departments and
 * positions are built in the security model registry under this department, then turned into API
 * objects by the registry factory. The position and sub-department collections are built on first
 * access and cached in the two member fields.
 */
using System;
using System.ComponentModel;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Resources;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    class Department : SecurityElement, IDepartment
	{
        #region Fields

        /// <summary>
        /// Null until Positions or SubDepartments is first read, then reused for every later read
        /// of that property.
        /// </summary>
        ICollectionWrappingMember<IPosition> _positionsMember;
		ICollectionWrappingMember<IDepartment> _subDepartmentsMember;

		#endregion

		#region Ctors

		public Department(Welletec.Polynom.Wrapper.Security.Extensions.Model.IDepartment wrapperDepartment, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
			: base(wrapperDepartment, registry, subscriptionsManager, objectIdMapper)
		{
			// Must be assigned before subscribing, because the subscription call reads
			// WrapperDepartment and would otherwise receive null.
			WrapperDepartment = wrapperDepartment;
			MainPropertySubscriber.SubscribeTo(WrapperDepartment, new SubscriptionInfo(SubscriptionPriority.StandaloneObject));

			// Identifier is only assigned when the text "Department" parses as an ObjectType
			// member; otherwise this constructor leaves it untouched.
			if(Enum.TryParse("Department", out ObjectType objectType))
				Identifier = new ApiObjectIdentifier(objectType, WrapperDepartment.ObjectId);
		}

      #endregion

      /// <summary>
      /// Looked up through the registry on every access rather than stored.
      /// </summary>
      private DepartmentLogger DepartmentLogger => Registry.EventLoggersSource.DepartmentLogger;

		#region IWrapper

		public override ObjectStorageType WrapperStorageType
		{
			get { return WrapperDepartment.StorageType.ToObjectStorageType(); }
		}

		public override bool WrapperWriteAccess
		{
			get { return WrapperDepartment.WriteAccess; }
		}

		#endregion

		#region IDepartment (and derived from ISecurityElement, IAbleToHaveDescription interfaces)

		public IDepartment CreateSubDepartment(string name, string code = null, string description = null, string phone = null, string web = null, Guid? id = null)
		{
			// The creation runs inside the logger's delegate so the logger can wrap it; an id
			// accepted by HasId is used as given, otherwise a new comb GUID is generated, and the
			// new department is parented to this one.
			var wrapperDepartment = DepartmentLogger.LogCreating(() =>
			{
				return id.HasId()
					? Registry.PropertiesModelRegistry.SecurityModelRegistry.CreateDepartment((Guid)id, WrapperDepartment, name)
					: Registry.PropertiesModelRegistry.SecurityModelRegistry.CreateDepartment(CombGuidHelper.NewGuid(), WrapperDepartment, name);
			});

			// Optional values are applied after the logged creation; null means leave unset, while
			// an empty string is still assigned.
			if (code != null)
			{
				wrapperDepartment.Code = code;
			}

			if (description != null)
			{
				wrapperDepartment.Description = description;
			}

			if (phone != null)
			{
				wrapperDepartment.Phone = phone;
			}

			if (web != null)
			{
				wrapperDepartment.Web = web;
			}
				
			return Registry.Factory.CreateDepartment(wrapperDepartment);
		}

		public string Name
		{
			get { return WrapperDepartment.Name; }
			set
			{
				var oldValue = Name;
				var newValue = value;

				// Assigning the current name returns early, so no edit is logged; otherwise the
				// logger gets the setter as a delegate along with the old and new values.
				if (oldValue == newValue)
					return;

				DepartmentLogger.LogPropertyEditing((department, oldVal, newVal) => { department.Name = newVal; }, WrapperDepartment, StringResources.Name, oldValue, newValue);
			}
		}

		public bool CanMoveTo(IDepartmentOwner destinationDepartmentOwner)
		{
			// A null destination, or an owner whose wrapped object is not a security-model
			// department, is passed on as null and the wrapped department decides.
			return WrapperDepartment.CanMoveTo(destinationDepartmentOwner?.WrapperDepartmentOwner as Welletec.Polynom.Wrapper.Security.Extensions.Model.IDepartment);
		}

		public void MoveTo(IDepartmentOwner destinationDepartmentOwner)
		{
			var fromDepartment = SuperDepartment;
			// toDepartment is null when the destination is not an IDepartment, so with no
			// superdepartment Equals(null, null) is true and the method returns without moving.
			var toDepartment = destinationDepartmentOwner as IDepartment;

			if(Equals(fromDepartment, toDepartment))
				return;

			// These names only feed the log entry, with "<Null>" standing for a missing
			// department.
			var fromDepartmentName = fromDepartment != null ? fromDepartment.Name : "<Null>";
			var toDepartmentName = toDepartment != null ? toDepartment.Name : "<Null>";

			DepartmentLogger.LogMoving((_) => WrapperDepartment.MoveTo(destinationDepartmentOwner?.WrapperDepartmentOwner as Welletec.Polynom.Wrapper.Security.Extensions.Model.IDepartment), 
				WrapperDepartment, fromDepartmentName, toDepartmentName);
		}

		public IPosition CreatePosition(string name, Guid? id = null)
		{
			var wrapperPosition = Registry.EventLoggersSource.PositionLogger.LogCreating(() =>
			{
				// When no usable id is given, the registry overload without an id is called
				// instead of generating a comb GUID here.
				return id.HasId()
					? Registry.PropertiesModelRegistry.SecurityModelRegistry.CreatePosition((Guid)id, WrapperDepartment, name)
					: Registry.PropertiesModelRegistry.SecurityModelRegistry.CreatePosition(WrapperDepartment, name);
			});
				
			return Registry.Factory.CreatePosition(wrapperPosition);
		}

		public void Delete()
		{
			DepartmentLogger.LogDeleting(() => WrapperDepartment.Delete(), WrapperDepartment);
		}

		[MetaMemberType(MemberTypes.Attribute)]
		public string Phone
		{
			get { return WrapperDepartment.Phone; }
			set { WrapperDepartment.Phone = value; }
		}

		[MetaMemberType(MemberTypes.Attribute)]
		public string Web
		{
			get { return WrapperDepartment.Web; }
			set { WrapperDepartment.Web = value; }
		}

		[MetaMemberType(MemberTypes.Role)]
		public IDepartment SuperDepartment 
		{
			// The factory is asked for an API object on every read; the result is null if that
			// object is not an IDepartment.
			get { return Registry.Factory.Create(WrapperDepartment.SuperDepartment) as IDepartment; }
		}

		public IModelCollection<IPosition> Positions
		{
			// The collection member is built once with this object as owner and the member name
			// "Positions", and its Collection is returned on each read.
			get { return (_positionsMember ?? (_positionsMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Security.Extensions.Model.IPosition, IPosition>(WrapperDepartment.Positions, this, "Positions"))).Collection; }
		}

		public IModelCollection<IDepartment> SubDepartments
		{
			get { return (_subDepartmentsMember ?? (_subDepartmentsMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Security.Extensions.Model.IDepartment, IDepartment>(WrapperDepartment.SubDepartments, this, "SubDepartments"))).Collection; }
		}

		#region IAbleToHaveId

		public Guid Id
		{
			get { return WrapperDepartment.Id; }
		}

		#endregion

		#endregion

		public Welletec.Polynom.Wrapper.Security.Extensions.Model.IDepartment WrapperDepartment { get; }

		public Welletec.Polynom.Wrapper.Security.Extensions.Model.ISecurityElement WrapperSecurityElement => WrapperDepartment;

		public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperDepartment;

		public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.ICodeableApiObject WrapperCodeableApiObject => WrapperDepartment;

		public Welletec.Polynom.Wrapper.Security.Extensions.Model.IAbleToHaveExternalId WrapperAbleToHaveExternalId => WrapperDepartment;

		public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperDepartment;

		public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperDepartment;

		/// <summary>
		/// The explicit cast throws InvalidCastException if the wrapped department does not
		/// implement IDeleteable.
		/// </summary>
		public Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => (Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable)WrapperDepartment;

		#region IDepartmentOwner

		public Welletec.Polynom.Wrapper.Security.Extensions.Model.IDepartmentOwner WrapperDepartmentOwner => WrapperDepartment;

		#endregion

		public override bool WrapperIsAlive()
		{
			// Reports false when no wrapped department is set.
			return WrapperDepartment?.IsAlive ?? false;
		}

		public override void WrapperSignAllDerived()
		{
			// Base members are signed before the wrapped department, and the null-conditional
			// skips it when unset.
			base.WrapperSignAllDerived();
			WrapperDepartment?.SignAllDerived();
		}
	}
}
