// Stand-in for the catalogue engine: IGroup, the group contract of the property model (StandardReferences). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Applicability;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Common.Extensions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Statistic;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.Statistic;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences
{
    public interface IGroup : IMultiGroup, IModelObject, Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupOwner, Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable, IPropertyOwnerScope, IPropertyValueOwner, IPropertyOwner, IDocumentOwner, ILinkScope, IGroupOwner, IApplicableApiObject, IStructureItem
    {
        string Name { get; }

        IReference StructureItemReference { get; }

        IMultiCatalog ParentCatalog { get; }

        IContractRealization GetContractRealization(IContract contract);

        object Identifier { get; }

        IReference DerivedReference { get; }


        bool CanCreateMultiCatalogedElement(IElement arg0);

        bool ExcludeMultiCatalogedElement(IElement wrapperElement);

        IGroup ParentGroup { get; }

        bool MoveTo(IBaseGroup group);

        IBaseGroup CopyTo(ICatalog catalog, string nameOfTheCopy, ClassificationCopyingOptions options);

        IBaseGroup CopyTo(IGroup group, string nameOfTheCopy, ClassificationCopyingOptions options);

        CustomStatistic GetStatistic(StatisticOptions withHierarchy, GroupDeleteStatisticOptions arg1, IObjectIdGenerator objectIdGenerator, ICommonModelRegistry commonModelRegistry);

        IElement CreateElement(string name, byte arg1);

        IElement CreateElement(Guid arg0, string name, byte arg2);

        IMultiCatalogedItem CreateMultiCatalogedElement(IElement wrapperElement);

        IMultiCatalogedItem CreateMultiCatalogedElement(IElement wrapperElement, Guid multiCatalogedItemId);

        IModelCollection<IElement> Elements { get; }

        IElementFactory ElementFactory { get; }

        bool HasElementFactory { get; set; }
    }
}
