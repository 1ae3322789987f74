// Stand-in for the catalogue engine: the metadata of a property definition. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common
{
    public interface IPropertyDefinitionMetadata
    {
        PropertyDefinitionType PropertyDefinitionType { get; }
    }
}
