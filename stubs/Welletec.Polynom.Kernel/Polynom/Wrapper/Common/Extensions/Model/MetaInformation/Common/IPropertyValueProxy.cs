// Stand-in for the catalogue engine: a property value. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common
{
    public interface IPropertyValueProxy : IPropertyValueCommon
    {
        PropertyDefinitionType PropertyDefinitionType { get; }

        /// <summary> The value as text. </summary>
        string AsString();
    }
}
