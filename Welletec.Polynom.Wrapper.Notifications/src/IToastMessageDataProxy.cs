/*
 * Resolves a runtime interface by its GUID and exposes six members by position: four attributes at
 * 0 to 3 and two roles at 4 and 5. Every property access repeats the factory lookup. Each cast
 * throws InvalidCastException if the model's member at that position is of the other kind.
 */
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

using System;

namespace Welletec.Polynom.Wrapper.Notifications
{
    public static class IToastMessageDataProxy
    {
        public static IRunTimeInterface RunTimeInterface()
        {
            return RunTimeModelManagerFactory.GetRunTimeInterface(Guid.Parse("79ec4fec-a234-8aba-c7d0-216650a21652"));
        }
        
        // Property subject
        public static IRunTimeAttribute AttributeSubject => (IRunTimeAttribute)RunTimeInterface().AllMembers[0];
        // Property body
        public static IRunTimeAttribute AttributeBody => (IRunTimeAttribute)RunTimeInterface().AllMembers[1];
        // Property dateOfCreation
        public static IRunTimeAttribute AttributeDateOfCreation => (IRunTimeAttribute)RunTimeInterface().AllMembers[2];
        // Property isPinned
        public static IRunTimeAttribute AttributeIsPinned => (IRunTimeAttribute)RunTimeInterface().AllMembers[3];
        // Role owner
        public static IRunTimeRole RoleOwner => (IRunTimeRole)RunTimeInterface().AllMembers[4];
        // Role publisher
        public static IRunTimeRole RolePublisher => (IRunTimeRole)RunTimeInterface().AllMembers[5];
    }
}
