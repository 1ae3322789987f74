// Stand-in for the catalogue engine: the meta information of the model. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common
{
    public interface IFullMetaInformation : IModelObject
    {
        /// <summary> The kinds of property definitions that a mixed comparison of the family compares. </summary>
        ISet<PropertyDefinitionType> GetAvailableForMixedComparingTypes(MixedComparisonType mixedComparisonType);
    }
}
