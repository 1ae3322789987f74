using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using PropertiesModelSearch = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// A qualifier of the target in the search condition
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface ISearchConditionTargetQualifier : IApiObject
    {
        /// <summary>
        /// Represents wrapper
        /// </summary>
        PropertiesModelSearch.ISearchConditionTargetQualifier WrapperSearchConditionTargetQualifier { get; }
    }
}
