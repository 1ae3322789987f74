// Stand-in for the catalogue engine: IJoinPointsCount, the join points count contract of the property model (Links). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links
{
    public interface IJoinPointsCount : IModelObject
    {
        bool IsRange { get; set; }

        int Value { get; set; }

        bool IsValueInfinity { get; set; }

        int MinValue { get; set; }

        bool IsMinValueInfinity { get; set; }

        int MaxValue { get; set; }

        bool IsMaxValueInfinity { get; set; }
    }
}
