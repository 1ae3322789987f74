// Stand-in for the catalogue engine: ILinkedPropertyInfo, the linked property info contract of the property model (Formulas). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas
{
    public interface ILinkedPropertyInfo : IModelObject
    {
        ILinkDefinitionEnd LinkDefinitionEnd { get; }

        ILinkable LinkableItem { get; set; }
    }
}
