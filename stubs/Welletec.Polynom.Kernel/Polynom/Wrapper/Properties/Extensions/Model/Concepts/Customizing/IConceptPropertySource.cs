// Stand-in for the catalogue engine: IConceptPropertySource, the concept property source contract of the property model (Concepts.Customizing). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Statistic;
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Customizing
{
    public interface IConceptPropertySource : IContractPropertySource, IModelObject, IAbsoluteCodeableApiObject, IPropertyQualifier
    {
        string DisplayName { get; }

        IConcept Concept { get; }

        IMeasureUnit DefaultMeasureUnit { get; set; }

        IProperty DefaultPropertyValueProperty { get; }

        bool IsMandatory { get; set; }

        bool IsHidden { get; set; }

        bool IsSpecial { get; set; }

        bool IsUnique { get; set; }

        bool IsIndexable { get; set; }

        bool IsDefaultIfEmpty { get; set; }

        bool IsDynamic { get; set; }

        bool IsDisplayedForSelection { get; set; }

        bool IsSetBeforeApplying { get; set; }

        bool IsUsedInModelFamiliesDefault { get; set; }

        bool IsReadOnly { get; set; }

        bool IsNameManuallySet { get; set; }

        CustomStatistic GetStatistic(StatisticOptions options, ConceptPropertySourceDeleteStatisticOptions deleteOptions, IPropertiesModelRegistry propertiesModelRegistry);

        void SetDisplayName(string newValue);

        bool IsInherited { get; }

        void SetDisplayNameIncludingInheritors(string newDisplayName);

    }
}
