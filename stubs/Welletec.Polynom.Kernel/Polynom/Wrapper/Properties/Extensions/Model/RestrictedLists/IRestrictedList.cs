// Stand-in for the catalogue engine: IRestrictedList, the restricted list contract of the property model (RestrictedLists). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.Common.Extensions.Statistic;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Common.Extensions;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.RestrictedLists
{
    public interface IRestrictedList : IAbleToHaveChangeableName, IAbleToHaveDescription, IAbleToHaveName, ICodeableApiObject, IModelObject, IDeleteable
    {
        string Name { get; }

        bool IsMandatory { get; set; }

        IReadOnlyList<IStatisticItem> GetStatistic(IPropertiesModelRegistry propertiesModelRegistry, StatisticOptions options, IObjectIdGenerator objectIdGenerator);

        IModelCollection<IRestrictedListRoleItem> RestrictedListRoleItems { get; }

        IModelCollection<IGroupPropertyOwner> Owners { get; }

        void AddOwner(IGroupPropertyOwner groupPropertyOwner);

        void RemoveOwner(IGroupPropertyOwner groupPropertyOwner);
    }
}
