// Stand-in for the catalogue engine: IPropertyDefinition, the property definition contract of the property model (PropertyDefinitions). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Statistic;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions
{
    public interface IPropertyDefinition : IAbleToHaveChangeableName, IAbleToHaveDescription, IAbleToHaveId, IAbleToHaveName, IAbsoluteCodeableApiObject, IBaseGroupMember, ICodeableApiObject, IPropertyQualifier, IModelObject, IDeleteable
    {
        PropertyDefinitionType Type { get; }

        string Name { get; set; }

        IPropertyDefinitionMetadata Meta { get; }

        IPropertyValueProxy CreateDefaultPropertyValueProxy();

        IReadOnlyList<IStatisticItem> Statistic { get; }

        bool HasValues { get; }

        string Code { get; set; }

        string Description { get; set; }

        void MoveTo(IPropDefGroup newValue);

        IPropDefGroup OwnerGroup { get; set; }

        IModelCollection<IContract> ContractsWhereThisPropertyDefinitionIsUsed { get; }

        string AbsoluteCode { get; }

        IBaseGroup OwnerBaseGroup { get; set; }

        Guid Id { get; }

        bool CanMoveTo(IPropDefGroup propDefGroup);
    }
}
