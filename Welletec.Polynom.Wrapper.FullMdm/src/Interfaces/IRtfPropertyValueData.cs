using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TextBasedProperties;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Attribute value of a formatted text type
    /// </summary>
    public interface IRtfPropertyValueData : IPropertyValueData
    {
        /// <summary>
        /// Rich text string, supports RTF and MS Word formats
        /// </summary>
        string Value { get; }


        /// <summary>
        /// Get plain text from rtf string
        /// </summary>
        /// <returns>Plain text from <see cref="IRtfString"/></returns>
        string ToPlainText();
    }
}
