// Stand-in for the catalogue engine: IGroupPropertyOwner, the group property owner contract of the property model (Catalogization). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.RestrictedLists;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization
{
    public interface IGroupPropertyOwner : IPropertyOwner, IModelObject
    {
        string Name { get; }

        IDocument CopyTo(IDocumentGroup documentGroup, string nameOfTheCopy, ClassificationItemCopyingOptions options, object value, object checkLinkScopes);

        bool IsInRestrictedList(IRestrictedList restrictedList);
    }
}
