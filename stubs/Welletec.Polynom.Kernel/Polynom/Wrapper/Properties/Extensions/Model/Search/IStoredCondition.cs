// Stand-in for the catalogue engine: IStoredCondition, the stored condition contract of the property model (Search). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search
{
    public interface IStoredCondition : IAbleToHaveChangeableName, IModelObject, IDeleteable
    {
        IPropertyOwnerScope OwnerScope { get; set; }

        string Name { get; set; }

        object UserOptions { get; }

        ICustomCondition Condition { get; set; }
    }
}
