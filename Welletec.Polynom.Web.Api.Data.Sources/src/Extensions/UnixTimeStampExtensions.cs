namespace Welletec.Polynom.Web.Api.Data.Extensions
{
    /// <summary>
    /// Converts the Unix time stamps that requests carry into dates.
    /// </summary>
    public static class UnixTimeStampExtensions
    {
        /// <summary>
        /// Seconds since 1970-01-01 UTC, given as local time.
        /// </summary>
        public static DateTime UnixTimeStampToDateTime(this ulong unixTimeStamp)
        {
            return DateTimeOffset.FromUnixTimeSeconds((long)unixTimeStamp).LocalDateTime;
        }
    }
}
