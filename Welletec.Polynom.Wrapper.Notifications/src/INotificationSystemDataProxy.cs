/*
 * Uses the same GUID lookup for another interface: position 0 is taken as an attribute and
 * positions 1 and 2 as roles. Each is read through a new RunTimeInterface() call, so the casts
 * hold only while the model keeps that member order.
 */
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

using System;

namespace Welletec.Polynom.Wrapper.Notifications
{
    public static class INotificationSystemDataProxy
    {
        public static IRunTimeInterface RunTimeInterface()
        {
            return RunTimeModelManagerFactory.GetRunTimeInterface(Guid.Parse("271074f3-22b4-a4e4-9e7e-7558062ee343"));
        }
        
        // Property notificationTypes
        public static IRunTimeAttribute AttributeNotificationTypes => (IRunTimeAttribute)RunTimeInterface().AllMembers[0];
        // Role mailNotificationSystem
        public static IRunTimeRole RoleMailNotificationSystem => (IRunTimeRole)RunTimeInterface().AllMembers[1];
        // Role toastNotificationSystem
        public static IRunTimeRole RoleToastNotificationSystem => (IRunTimeRole)RunTimeInterface().AllMembers[2];
    }
}
