using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TextBasedProperties;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// A string containing a value in rich text format
    /// </summary>
    public interface IRtfString
    {
        /// <summary>
        /// Rich text string, supports RTF and MS Word formats
        /// </summary>
        string Value { get; set; }


        /// <summary>
        /// Get plain text from a rtf string
        /// </summary>
        /// <returns>Plain text from <see cref="IRtfString"/></returns>
        string ToPlainText();
    }
}
