/*
 * Temp file cleanup settings; the defaults of 60 minutes and 3 days apply when values are unset.
 */
namespace Welletec.Polynom.Web.Conf;

public class TempFilesConf
{
    public int CleanIntervalMinutes { get; set; } = 60;
    
    public int RemoveOlderThanDays { get; set; } = 3;
}
