// Stand-in for the catalogue engine: IAllStandardReferences, the all standard references contract of the property model (StandardReferences). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences
{
    public interface IAllStandardReferences : IPropertyOwnerScope
    {
        IModelCollection<IReference> AllStandardReferencesOrderedCollection { get; }
    }
}
