/*
 * Flags selecting notification channels, with implicit values None=0, Email=1 and Toast=2, so both
 * together is 3.
 */
using System;

namespace Welletec.Polynom.Wrapper.Notifications;

[Flags]
public enum NotificationTypes: uint
{
    None,
    Email,
    Toast
}
