// Stand-in for the catalogue engine: IRestrictedList, the restricted list contract of the property model (RestrictedLists). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.Common.Extensions.Statistic;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.RestrictedLists
{
    public interface IRestrictedList : IAbleToHaveChangeableName, IAbleToHaveDescription, IAbleToHaveName, ICodeableApiObject, IModelObject
    {
        string Name { get; }

        bool IsMandatory { get; set; }

        object GetStatistic(object propertiesModelRegistry, StatisticOptions arg1, object objectIdGenerator);

        IModelCollection<IRestrictedListRoleItem> RestrictedListRoleItems { get; }

        object Owners { get; }

        void AddOwner(IGroupPropertyOwner arg0);

        void RemoveOwner(IGroupPropertyOwner arg0);
    }
}
