// Stand-in for the catalogue engine: IConceptualProperty, the conceptual property contract of the property model (Ownership.OwnerProperties). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties
{
    public interface IConceptualProperty : IProperty
    {
        IPropertyOwner PropertyOwner { get; }

        bool WriteAccess { get; }

        IEvaluationPropertyInfo EvaluationPropertyInfo { get; }

        IPropertyQualifier Qualifier { get; }

        new IPropertyValue Value { get; }

        new IMeasureUnit MeasureUnit { get; }

        void Assign(IPropertyValueProxy propValueProxy, IMeasureUnit measureUnit, int number);
    }
}
