/*
 * Resolves a runtime interface by GUID and exposes only its member at position 2, cast to
 * IRunTimeRole; positions 0 and 1 are not surfaced here.
 */
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

using System;

namespace Welletec.Polynom.Wrapper.Notifications
{
    public static class IToastMessagesPublisherDataProxy
    {
        public static IRunTimeInterface RunTimeInterface()
        {
            return RunTimeModelManagerFactory.GetRunTimeInterface(Guid.Parse("e1f25b20-9bbc-4b47-a21c-2ed3a5ac1d23"));
        }
        
        // Role toastMessages
        public static IRunTimeRole RoleToastMessages => (IRunTimeRole)RunTimeInterface().AllMembers[2];
    }
}
