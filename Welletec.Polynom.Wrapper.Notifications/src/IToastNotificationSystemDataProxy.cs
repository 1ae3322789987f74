/*
 * Resolves a runtime interface by GUID and exposes its member at position 0 as a role handle,
 * repeating the factory lookup on every access.
 */
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

using System;

namespace Welletec.Polynom.Wrapper.Notifications
{
    public static class IToastNotificationSystemDataProxy
    {
        public static IRunTimeInterface RunTimeInterface()
        {
            return RunTimeModelManagerFactory.GetRunTimeInterface(Guid.Parse("fa54185f-0d13-11c7-0b04-10141affd95e"));
        }
        
        // Role notificationSystem
        public static IRunTimeRole RoleNotificationSystem => (IRunTimeRole)RunTimeInterface().AllMembers[0];
    }
}
