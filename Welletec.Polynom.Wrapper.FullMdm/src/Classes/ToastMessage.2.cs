/*
 * Adapts a notifications toast message to the FullMdm API. The constructor stores the wrapped
 * message and subscribes the main property subscriber to it. It then builds Identifier from the
 * ObjectType parsed from the class name and the wrapped ObjectId. Subject, Body, DateOfCreation
 * and IsPinned are read from the wrapped message, and IsPinned is also written to it. Owner and
 * Publisher are built through the registry factory, and Delete and the IDeleteable view act on the
 * same wrapped message.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Collections;
using Welletec.Polynom.Wrapper.FullMdm.Collections.Changes;
using Welletec.Polynom.Wrapper.FullMdm.Containers;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.StorageObjects;
using Welletec.Polynom.Wrapper.FullMdm.Extensions.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{   
    [GenerationOptionsAttribute(GenerationOptions.ShouldBeGenerated)]       
    internal class ToastMessage : Welletec.Polynom.Wrapper.FullMdm.Classes.ApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IToastMessage
    {
        public ToastMessage(Welletec.Polynom.Wrapper.Notifications.Extensions.Model.IToastMessage wrapperToastMessage, Welletec.Polynom.Wrapper.FullMdm.Registries.IFullMdmRegistry registry, Welletec.Polynom.Common.Subscriptions.ISubscriptionsManager subscriptionsManager, Welletec.Polynom.Wrapper.FullMdm.Helpers.IObjectIdMapper objectIdMapper) : 
                base(subscriptionsManager, objectIdMapper, registry)
        {
            // Assigned first because the subscription and the identifier block both use
            // WrapperToastMessage.
            this.WrapperToastMessage = wrapperToastMessage;
            MainPropertySubscriber.SubscribeTo(this.WrapperToastMessage,  new Welletec.Polynom.Common.Subscriptions.SubscriptionInfo(Welletec.Polynom.Common.Subscriptions.SubscriptionPriority.High),  Welletec.Polynom.Common.Subscriptions.SubscriptionMode.Regular);
            {
                // Identifier is assigned only when an ObjectType member is named exactly
                // "ToastMessage"; otherwise TryParse returns false and it is not set here.
                Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType _ObjectType;if (Enum.TryParse<Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType>("ToastMessage", out _ObjectType))
                {
                    this.Identifier = new Welletec.Polynom.Wrapper.FullMdm.Classes.ApiObjectIdentifier(_ObjectType,  ((Welletec.Polynom.Engine.Common.Interfaces.IIdentificable)this.WrapperToastMessage).ObjectId);
                }
            }
        }

        
        public Welletec.Polynom.Wrapper.Notifications.Extensions.Model.IToastMessage WrapperToastMessage { get; }
        /// <summary>
        /// Exposes the same wrapped message through its IDeleteable view, so deletion through
        /// either path reaches one object.
        /// </summary>
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject { get { return this.WrapperToastMessage; } }

        public void Delete()
		{
		    // Delete delegates to DeleteNotPinned on the wrapped message, so what happens to a
		    // message with IsPinned set is decided there, not in this class.
		    this.WrapperToastMessage.DeleteNotPinned();
		}

        
        
        
        
        public System.String Subject
        {
            get
            {
                return this.WrapperToastMessage.Subject;
            }
        
        }
        
        
        public System.String Body
        {
            get
            {
                return this.WrapperToastMessage.Body;
            }
        
        }
        
        
        
        
        public System.DateTime DateOfCreation
        {
            get
            {
                return this.WrapperToastMessage.DateOfCreation;
            }
        
        }
        
        
        public System.Boolean IsPinned
        {
            get
            {
                return this.WrapperToastMessage.IsPinned;
            }
            set
            {
                // Writes straight through to the wrapped message, and nothing is stored on this
                // adapter.
                this.WrapperToastMessage.IsPinned = value;
            }
        }
        
        
        
        
        public Welletec.Polynom.Wrapper.FullMdm.Interfaces.IToastOwner Owner
        {
            get
            {
                // The factory result is narrowed with as IUser, so Owner is null whenever the
                // created object is not an IUser, even if it implements IToastOwner.
                return this.Registry.Factory.Create(this.WrapperToastMessage.Owner) as Welletec.Polynom.Wrapper.FullMdm.Interfaces.IUser;
            }
        
        }
        
        
        public Welletec.Polynom.Wrapper.FullMdm.Interfaces.IToastPublisher Publisher
        {
            get
            {
                // Likewise, Publisher is null unless the object the factory creates is an ITicket.
                return this.Registry.Factory.Create(this.WrapperToastMessage.Publisher) as Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicket;
            }
        
        }
        

    }
}
