using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using PropertiesModelRowProperties = Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Row property class
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IRowPropertyDefinition : IPropertyDefinition
    {
        /// <summary>
        /// Values of attribute
        /// </summary>
        IModelCollection<IRowPropertyDefinitionItem> Items { get; }

        /// <summary>
        /// Represents wrapper row property definition
        /// </summary>
        PropertiesModelRowProperties.IRowPropertyDefinition WrapperRowPropertyDefinition { get; }
    }
}
