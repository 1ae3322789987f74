/*
 * Inherits all of its logging from EnumItemLogger and passes the EventLogger to it.
 */
namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
    public class EnumBoolItemLogger : EnumItemLogger
    {
        public EnumBoolItemLogger(EventLogger logger) : base(logger)
        {
        }
    }
}
