// Stand-in for the catalogue engine: IContractPropertySource, the contract property source contract of the property model (Contracts). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search;
using Welletec.Polynom.Common.Subscriptions;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts
{
    public interface IContractPropertySource : IFormulaTargetQualifier, ISearchConditionTargetQualifier, ISinglePropertyValueOwner, Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject
    {
        IEnumerable<INestedContractPropertySourceWrapper> NestedContractPropertySourceWrappers { get; }

        IPropertyDefinition GetPropertyDefinition();

        string DisplayName { get; }

        IContract Contract { get; }

        IMeasureUnit DefaultMeasureUnit { get; }

        IPropertySource PropertySource { get; }

        IContractPropertySource WrapperContractPropertySource { get; }

        void SetDefaultMeasureUnitForAllValues();

        bool IsUniqueEnabled { get; }

        bool IsUnique { get; }

        IList<IPublisher> GetChangingMeasureUnitProgressPublishers();
    }
}
