// Stand-in for the catalogue engine: IDoublePropertyDefinition, the double property definition contract of the property model (BaseProperties.NumericProperties.DoubleProperties). Not the real engine.
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.DoubleProperties
{
    public interface IDoublePropertyDefinition : IPropertyDefinition, IModelObject
    {
        string Name { get; }

        IMeasureEntity MeasureEntity { get; set; }

        IList<IPublisher> GetChangingMeasureEntityProgressPublishers();

        void ChangeMeasureEntity(IMeasureEntity measureEntityLog, IMeasureUnit measureUnitLog);
    }
}
