// Stand-in for the catalogue engine: ISimpleCondition, the simple condition contract of the property model (Search). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search
{
    public interface ISimpleCondition : ISinglePropertyValueOwner, IModelObject, IDeleteable, ICustomCondition, IPropertyOwnerScope
    {
        int Operation { get; set; }

        void AssignPropertyValue(PropertyValueProxy value);

        IEnumerable<IEnumerable<IPropertyOwnerScopeItem>> GetScopeItems<T>() where T : class, IPropertyOwner;

        int Options { get; set; }

        IPropertyQualifier Definition { get; }

        IContract Contract { get; }

        IComplexCondition ComplexCondition { get; }

        IProperty AssignedPropValueProperty { get; }

        Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyValues.IPropertyValue Value { get; }

        ILinkDefinitionEnd LinkDefinitionEnd { get; }

        ISearchConditionTargetQualifier SearchConditionTargetQualifier { get; }

    }
}
