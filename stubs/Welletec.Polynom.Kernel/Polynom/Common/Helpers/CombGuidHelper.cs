// Stand-in for the catalogue engine: makes ids that sort by the time they were made. Not the real engine.
namespace Welletec.Polynom.Common.Helpers
{
    public static class CombGuidHelper
    {
        /// <summary>
        /// A new id whose last six bytes are the current time, so ids made later sort after earlier ones.
        /// </summary>
        public static Guid NewGuid()
        {
            var bytes = Guid.NewGuid().ToByteArray();
            var ticks = BitConverter.GetBytes(DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond);
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(ticks);
            }

            Array.Copy(ticks, ticks.Length - 6, bytes, bytes.Length - 6, 6);
            return new Guid(bytes);
        }
    }
}
