namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// Encoding of the body of a notification mail; the values are the code page numbers.
    /// </summary>
    public enum MailBodyEncoding : uint
    {
        None = 0,
        Windows1251 = 1251,
        KOI8R = 20866,
        Utf8 = 65001,
    }
}
