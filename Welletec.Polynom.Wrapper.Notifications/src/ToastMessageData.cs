/*
 * Data container for a toast message, stored through the core object engine. Its attributes and
 * roles are described by a runtime class looked up by type. Each typed property reads or writes
 * its value through GetMemberValue and SetMemberValue, using the matching runtime member. The
 * static wrappers pick those members by fixed positions in AllMembers, so the runtime class must
 * list Subject, Body, DateOfCreation, IsPinned, Owner and Publisher in that order.
 */
using System;
using Welletec.Polynom.Engine.Core.Entity;
using Welletec.Polynom.Engine.Core.Entity.Object;
using Welletec.Polynom.Engine.Core.Interfaces;
using Welletec.Polynom.Engine.Common.Identificable;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Wrapper.Notifications
{
	public class ToastMessageData : CoreObject, IToastMessageData
	{
		#region Constructors 

		/// <summary>
		/// Protected, so outside code cannot create instances with new; by default the object is
		/// stored in memory and starts in ObjectState.Undefined.
		/// </summary>
		protected ToastMessageData(ICoreObjectManager objectManager, IRunTimeClass cls, CoreObjectIdentifier identifier,
			CoreObjectStorageType storageType = CoreObjectStorageType.InMemory, ObjectState state = ObjectState.Undefined)
			:base(objectManager, cls, identifier, storageType, state)
		{ }
		#endregion

		/// <summary>
		/// Deletes current object.
		/// </summary>
		public void Delete()
		{
			// Removal is delegated entirely to the base object's PrivateDelete.
			base.PrivateDelete();
		}

		#region Runtime infrastructure 
		/// <summary>
		/// Returns <see cref="IRunTimeClass"/> describing this class.
		/// </summary>
		/// <returns><see cref="IRunTimeClass"/></returns>
		public static IRunTimeClass RunTimeClass()
		{
			// Looked up again on every call, so each wrapper and property access goes through the
			// runtime classifier.
			return (IRunTimeClass)RunTimeModelManagerFactory.GetRunTimeClassifier(typeof(ToastMessageData));
		}

		#region Attribute wrappers
		/// <summary>
		/// Returns <see cref="IRunTimeAttribute"/> AttributeSubject.
		/// </summary>
		/// <returns><see cref="IRunTimeAttribute"/></returns>
		public static IRunTimeAttribute AttributeSubject
		{
			// Position 0 of AllMembers; if the runtime class ordered its members differently, this
			// would return another member or fail the cast.
			get { return (IRunTimeAttribute)RunTimeClass().AllMembers[0]; }
		}

		/// <summary>
		/// Returns <see cref="IRunTimeAttribute"/> AttributeBody.
		/// </summary>
		/// <returns><see cref="IRunTimeAttribute"/></returns>
		public static IRunTimeAttribute AttributeBody
		{
			get { return (IRunTimeAttribute)RunTimeClass().AllMembers[1]; }
		}

		/// <summary>
		/// Returns <see cref="IRunTimeAttribute"/> AttributeDateOfCreation.
		/// </summary>
		/// <returns><see cref="IRunTimeAttribute"/></returns>
		public static IRunTimeAttribute AttributeDateOfCreation
		{
			get { return (IRunTimeAttribute)RunTimeClass().AllMembers[2]; }
		}

		/// <summary>
		/// Returns <see cref="IRunTimeAttribute"/> AttributeIsPinned.
		/// </summary>
		/// <returns><see cref="IRunTimeAttribute"/></returns>
		public static IRunTimeAttribute AttributeIsPinned
		{
			get { return (IRunTimeAttribute)RunTimeClass().AllMembers[3]; }
		}
		#endregion

		#region Role wrappers
		/// <summary>
		/// Returns <see cref="IRunTimeRole"/> RoleOwner.
		/// </summary>
		/// <returns><see cref="IRunTimeRole"/></returns>
		public static IRunTimeRole RoleOwner
		{
			// Roles come after the four attributes, at positions 4 and 5.
			get { return (IRunTimeRole)RunTimeClass().AllMembers[4]; }
		}

		/// <summary>
		/// Returns <see cref="IRunTimeRole"/> RolePublisher.
		/// </summary>
		/// <returns><see cref="IRunTimeRole"/></returns>
		public static IRunTimeRole RolePublisher
		{
			get { return (IRunTimeRole)RunTimeClass().AllMembers[5]; }
		}
		#endregion
		#endregion

		#region Attributes 
		public string Body
		{
			get { return (String)GetMemberValue(AttributeBody); }
			set { SetMemberValue(AttributeBody, value); }
		}
		public DateTime DateOfCreation
		{
			// The stored object is unboxed, so the value kept for DateOfCreation, like the one for
			// IsPinned, must be exactly that value type for the cast to succeed.
			get { return (DateTime)GetMemberValue(AttributeDateOfCreation); }
			set { SetMemberValue(AttributeDateOfCreation, value); }
		}
		public Boolean IsPinned
		{
			get { return (Boolean)GetMemberValue(AttributeIsPinned); }
			set { SetMemberValue(AttributeIsPinned, value); }
		}
		public string Subject
		{
			get { return (String)GetMemberValue(AttributeSubject); }
			set { SetMemberValue(AttributeSubject, value); }
		}
		#endregion

		#region Roles 
		public IToastOwnerData Owner
		{
			// Role values come back as objects and are cast to the related data interfaces; the
			// setter stores the given reference through the same role member.
			get { return (IToastOwnerData)GetMemberValue(RoleOwner); }
			set { SetMemberValue(RoleOwner, value); }
		}
		public IToastMessagesPublisherData Publisher
		{
			get { return (IToastMessagesPublisherData)GetMemberValue(RolePublisher); }
			set { SetMemberValue(RolePublisher, value); }
		}
		#endregion

	}

}
