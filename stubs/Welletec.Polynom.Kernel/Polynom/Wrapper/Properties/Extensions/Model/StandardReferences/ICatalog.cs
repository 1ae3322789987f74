// Stand-in for the catalogue engine: ICatalog, the catalog contract of the property model (StandardReferences). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences
{
    public interface ICatalog : IMultiCatalog, IModelObject, Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject, Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupOwner, Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable, Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName, Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription, Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveIcon
    {
        IReference Reference { get; }

        string Name { get; }

        object CopyTo(IReference wrapperReference, string nameOfTheCopy, ClassificationCopyingOptions arg2, object arg3);
    }
}
