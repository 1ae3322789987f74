// Stand-in for the catalogue engine: ILinkScope, the link scope contract of the property model (Scopes). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes
{
    public interface ILinkScope : IPropertyOwnerScope
    {
        string Name { get; }

        IModelCollection<ILinkDefinitionEnd> LinkDefinitionEnds { get; }
    }
}
