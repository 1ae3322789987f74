// Stand-in for the catalogue engine: ITablePropertyDefinitionColumn, the table property definition column contract of the property model (BaseProperties.TableProperties). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties
{
    public interface ITablePropertyDefinitionColumn : IContractPropertySource, IModelObject, IAbsoluteCodeableApiObject, IPropertyQualifier
    {
        IProperty DefaultPropertyValueProperty { get; }

        bool IsUniqueInTable { get; set; }

        ITablePropertyDefinition TablePropertyDefinition { get; }

    }
}
