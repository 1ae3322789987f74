/*
 * Inherits all of its logging from EnumItemLogger and passes the EventLogger to it.
 */
namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
    public class EnumStringItemLogger : EnumItemLogger
    {
        public EnumStringItemLogger(EventLogger logger) : base(logger)
        {
        }
    }
}
