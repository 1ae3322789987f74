// Stand-in for the catalogue engine: IProperty, the property contract of the property model (Ownership.OwnerProperties). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyValues;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties
{
    public interface IProperty : IModelObject
    {
        IPropertyQualifier Qualifier { get; }

        IPropertyOwner Owner { get; }

        string DisplayName { get; }

        IContract Contract { get; }

        IPropertyDefinition Definition { get; }

        ILinkedPropertyInfo LinkedPropertyInfo { get; }

        IPropertyValue Value { get; }

        bool IsOwn { get; }

        bool IsLinked { get; }

        IContractPropertySource ContractPropertySource { get; }

        IEvaluationPropertyInfo EvaluationPropertyInfo { get; }

        bool IgnoreEvents { get; }

        void Evaluate();

        IMeasureUnit MeasureUnit { get; }

        void Assign(IPropertyValueProxy propValueProxy, IMeasureUnit setMeasureUnit);

        void Assign(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValue propertyValue, IMeasureUnit measureUnit);

        bool IsValueValidByUniqueness(IPropertyValueProxy propValueProxy, IMeasureUnit inMeasureUnit);

        IMeasureUnit DetectMeasureUnit(IMeasureUnit inMeasureUnit);

        void DeleteValue();
    }
}
