using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using PropertiesModelRowProperties = Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Item of row property
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IRowPropertyDefinitionItem : IDeleteableApiObject, IAbleToHaveId
    {
        /// <summary>
        /// Value position
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        int Position { get; set; }


        /// <summary>
        /// Row property definition item
        /// </summary>
        PropertiesModelRowProperties.IRowPropertyDefinitionItem WrapperRowPropertyDefinitionItem { get; }
    }
}
