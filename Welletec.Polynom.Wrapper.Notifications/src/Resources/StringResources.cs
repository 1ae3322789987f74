using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Welletec.Polynom.Wrapper.Notifications.Resources
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode]
    internal class StringResources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal StringResources()
        { }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Welletec.Polynom.Wrapper.Notifications.Resources.StringResources", typeof(StringResources).Assembly);

                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string CannotDeletePinnedToastMessage
        { get { return ResourceManager.GetString("CannotDeletePinnedToastMessage", resourceCulture); } }

        internal static string MailNotificationSystemBody
        { get { return ResourceManager.GetString("MailNotificationSystemBody", resourceCulture); } }

        internal static string MailNotificationSystemEmailEmpty
        { get { return ResourceManager.GetString("MailNotificationSystemEmailEmpty", resourceCulture); } }

        internal static string MailNotificationSystemFailedSendEmailToUser
        { get { return ResourceManager.GetString("MailNotificationSystemFailedSendEmailToUser", resourceCulture); } }

        internal static string MailNotificationSystemHostEmpty
        { get { return ResourceManager.GetString("MailNotificationSystemHostEmpty", resourceCulture); } }

        internal static string MailNotificationSystemHostRange
        { get { return ResourceManager.GetString("MailNotificationSystemHostRange", resourceCulture); } }

        internal static string MailNotificationSystemLoginEmpty
        { get { return ResourceManager.GetString("MailNotificationSystemLoginEmpty", resourceCulture); } }

        internal static string MailNotificationSystemPasswordEmpty
        { get { return ResourceManager.GetString("MailNotificationSystemPasswordEmpty", resourceCulture); } }

        internal static string MailNotificationSystemReason
        { get { return ResourceManager.GetString("MailNotificationSystemReason", resourceCulture); } }

        internal static string MailNotificationSystemSenderAddressEmpty
        { get { return ResourceManager.GetString("MailNotificationSystemSenderAddressEmpty", resourceCulture); } }

        internal static string MailNotificationSystemSenderAddressUnknown
        { get { return ResourceManager.GetString("MailNotificationSystemSenderAddressUnknown", resourceCulture); } }

        internal static string MailNotificationSystemSubject
        { get { return ResourceManager.GetString("MailNotificationSystemSubject", resourceCulture); } }
    }
}
