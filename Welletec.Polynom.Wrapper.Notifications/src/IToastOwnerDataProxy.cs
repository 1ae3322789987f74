/*
 * Has the same shape: the interface found by this GUID has its first member, at position 0,
 * returned as a role handle on each access.
 */
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

using System;

namespace Welletec.Polynom.Wrapper.Notifications
{
    public static class IToastOwnerDataProxy
    {
        public static IRunTimeInterface RunTimeInterface()
        {
            return RunTimeModelManagerFactory.GetRunTimeInterface(Guid.Parse("760681bc-4da2-40b8-93e4-a4710c99e971"));
        }
        
        // Role toastMessages
        public static IRunTimeRole RoleToastMessages => (IRunTimeRole)RunTimeInterface().AllMembers[0];
    }
}
