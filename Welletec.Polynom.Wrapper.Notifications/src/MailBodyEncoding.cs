/*
 * Mail body encodings; the non-None values equal Windows code page numbers, e.g. Utf8 = 65001.
 */
namespace Welletec.Polynom.Wrapper.Notifications;

public enum MailBodyEncoding : uint
{
    None = 0,
    Windows1251 = 1251,
    KOI8R = 20866,
    Utf8 = 65001
}
