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
    public interface IGroup : IMultiGroup, IModelObject, IBaseGroupOwner, IDeleteable, IPropertyOwnerScope, IPropertyValueOwner, IPropertyOwner, IDocumentOwner, ILinkScope, IGroupOwner, IApplicableApiObject, IStructureItem
    {
        string Name { get; }

        IReference StructureItemReference { get; }

        IMultiCatalog ParentCatalog { get; }

        IContractRealization GetContractRealization(IContract contract);

        object Identifier { get; }

        IReference DerivedReference { get; }


        bool CanCreateMultiCatalogedElement(IElement element);

        bool ExcludeMultiCatalogedElement(IElement element);

        IGroup ParentGroup { get; }

        bool MoveTo(IBaseGroup group);

        IBaseGroup CopyTo(ICatalog catalog, string nameOfTheCopy, ClassificationCopyingOptions options);

        IBaseGroup CopyTo(IGroup group, string nameOfTheCopy, ClassificationCopyingOptions options);

        CustomStatistic GetStatistic(StatisticOptions withHierarchy, GroupDeleteStatisticOptions groupDeleteStatisticOptions, IObjectIdGenerator objectIdGenerator, ICommonModelRegistry commonModelRegistry);

        IElement CreateElement(string name, byte protection);

        IElement CreateElement(Guid id, string name, byte protection);

        IMultiCatalogedItem CreateMultiCatalogedElement(IElement element);

        IMultiCatalogedItem CreateMultiCatalogedElement(IElement element, Guid multiCatalogedItemId);

        IModelCollection<IElement> Elements { get; }

        IElementFactory ElementFactory { get; }

        bool HasElementFactory { get; set; }
    }
}
