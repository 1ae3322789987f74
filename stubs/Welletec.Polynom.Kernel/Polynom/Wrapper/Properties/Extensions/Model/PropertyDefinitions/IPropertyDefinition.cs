// Stand-in for the catalogue engine: IPropertyDefinition, the property definition contract of the property model (PropertyDefinitions). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Statistic;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;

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

        Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContract> ContractsWhereThisPropertyDefinitionIsUsed { get; }

        string AbsoluteCode { get; }

        Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroup OwnerBaseGroup { get; set; }

        Guid Id { get; }

        bool CanMoveTo(IPropDefGroup arg0);
    }
}
