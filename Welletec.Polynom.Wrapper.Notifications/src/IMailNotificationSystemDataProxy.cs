/*
 * Looks up a runtime interface description by a fixed GUID through RunTimeModelManagerFactory and
 * hands out its members by position as typed attribute and role handles. Each property calls
 * RunTimeInterface() again, so the GUID is parsed and the factory is queried on every access.
 * Positions 0 to 8 are cast to IRunTimeAttribute and position 9 to IRunTimeRole, so they rely on
 * the member order of that description; a reordered model gives a wrong member or an
 * InvalidCastException.
 */
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

using System;

namespace Welletec.Polynom.Wrapper.Notifications
{
    public static class IMailNotificationSystemDataProxy
    {
        public static IRunTimeInterface RunTimeInterface()
        {
            // Guid.Parse runs on every call and cannot fail here, because the literal is a
            // well-formed GUID.
            return RunTimeModelManagerFactory.GetRunTimeInterface(Guid.Parse("19064494-1d7d-e371-cdb5-bef1f279c98a"));
        }
        
        // Property host
        public static IRunTimeAttribute AttributeHost => (IRunTimeAttribute)RunTimeInterface().AllMembers[0];
        // Property port
        public static IRunTimeAttribute AttributePort => (IRunTimeAttribute)RunTimeInterface().AllMembers[1];
        // Property authenticationMechanism
        public static IRunTimeAttribute AttributeAuthenticationMechanism => (IRunTimeAttribute)RunTimeInterface().AllMembers[2];
        // Property login
        public static IRunTimeAttribute AttributeLogin => (IRunTimeAttribute)RunTimeInterface().AllMembers[3];
        // Property password
        public static IRunTimeAttribute AttributePassword => (IRunTimeAttribute)RunTimeInterface().AllMembers[4];
        // Property secureSocketOptions
        public static IRunTimeAttribute AttributeSecureSocketOptions => (IRunTimeAttribute)RunTimeInterface().AllMembers[5];
        // Property from
        public static IRunTimeAttribute AttributeFrom => (IRunTimeAttribute)RunTimeInterface().AllMembers[6];
        // Property sslProtocols
        public static IRunTimeAttribute AttributeSslProtocols => (IRunTimeAttribute)RunTimeInterface().AllMembers[7];
        // Property bodyEncoding
        public static IRunTimeAttribute AttributeBodyEncoding => (IRunTimeAttribute)RunTimeInterface().AllMembers[8];
        // Role notificationSystem
        public static IRunTimeRole RoleNotificationSystem => (IRunTimeRole)RunTimeInterface().AllMembers[9];
    }
}
