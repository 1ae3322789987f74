// Stand-in for the catalogue engine: IAllStandardReferences, the all standard references contract of the property model (StandardReferences). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences
{
    public interface IAllStandardReferences : IPropertyOwnerScope
    {
        Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<IReference> AllStandardReferencesOrderedCollection { get; }
    }
}
