// Stand-in for the catalogue engine: IConceptualProperty, the conceptual property contract of the property model (Ownership.OwnerProperties). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties
{
    public interface IConceptualProperty : IProperty
    {
        IPropertyOwner PropertyOwner { get; }

        bool WriteAccess { get; }

        IEvaluationPropertyInfo EvaluationPropertyInfo { get; }
    }
}
