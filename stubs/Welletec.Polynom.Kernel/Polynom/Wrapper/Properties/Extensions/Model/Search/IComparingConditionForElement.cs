// Stand-in for the catalogue engine: IComparingConditionForElement, the comparing condition for element contract of the property model (Search). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search
{
    public interface IComparingConditionForElement : IComparingCondition, IModelObject
    {
    }
}
