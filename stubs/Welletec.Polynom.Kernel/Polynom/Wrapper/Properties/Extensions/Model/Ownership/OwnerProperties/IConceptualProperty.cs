// Stand-in for the catalogue engine: IConceptualProperty, the conceptual property contract of the property model (Ownership.OwnerProperties). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties
{
    public interface IConceptualProperty : IProperty
    {
        IPropertyOwner PropertyOwner { get; }

        bool WriteAccess { get; }

        IEvaluationPropertyInfo EvaluationPropertyInfo { get; }

        IPropertyQualifier Qualifier { get; }

        object Value { get; }

        object MeasureUnit { get; }

        void Assign(object arg0, object arg1, int arg2);
    }
}
