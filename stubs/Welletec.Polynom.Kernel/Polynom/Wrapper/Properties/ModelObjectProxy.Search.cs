// Stand-in for the catalogue engine: what the property search's conditions and scopes do beyond keeping their members' values. Not the real engine.
using System.Reflection;
using Welletec.Polynom.Engine.Common.Identificable;
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search;

namespace Welletec.Polynom.Wrapper.Properties
{
    public partial class ModelObjectProxy
    {
        /// <summary>
        /// The property search: the scope of all objects (the engine's scope 1, asked for by identifier), a scope's
        /// intersection with another, a simple condition's definition (that of its target qualifier, if made for one), its property that holds the value it compares with, and the items of a
        /// scope: the storage's objects of the type asked for that the scope holds (a simple condition: those whose property
        /// of its definition compares with its value by its operation; a complex condition: all or any of its conditions; a link: the items linked through it).
        /// </summary>
        private bool TryInvokeSearch(MethodInfo method, object[] args, out object result)
        {
            result = null;
            switch (method.Name)
            {
                case "GetObject" when _values.Values.OfType<Extensions.Model.IPropertiesModelRegistry>().Any() && args.Length == 1
                                      && args[0] is CoreObjectIdentifier { ObjectId: 1 } identifier && identifier.TypeId == RunTimeModelManagerFactory.EnsureTypeId("PropertyOwnerScope"):
                    // Asked of a registry that holds the property model, whose objects the scope holds.
                    if (GetValue("AllObjectsScope") is not ModelObjectProxy scope)
                    {
                        // Seen through the named scope's contract, which the catalogue API (Welletec.Polynom.Wrapper.FullMdm) wraps.
                        scope = (ModelObjectProxy)Create(typeof(INamedPropertyOwnerScope));
                        scope._typeId = identifier.TypeId;
                        scope._objectId = 1;
                        scope._owner = this;
                        SetValue("AllObjectsScope", scope);
                    }

                    result = scope;
                    return true;
                case "Intersect" when this is IPropertyOwnerScope && args[0] is IPropertyOwnerScope other:
                    var intersection = (ModelObjectProxy)Create(typeof(IIntersectPropertyOwnerScope));
                    intersection._owner = this;
                    intersection.SetValue("Scopes", new object[] { this, other });
                    result = intersection;
                    return true;
                case "get_Definition" when this is ISimpleCondition && GetValue("Definition") == null && GetValue("targetQualifier") is ISinglePropertyValueOwner qualifier:
                    // Made for a target qualifier (a contract property source): the definition is the qualifier's.
                    SetValue("Definition", qualifier.GetPropertyDefinition());
                    result = GetValue("Definition");
                    return true;
                case "get_AssignedPropValueProperty" when this is ISimpleCondition && GetValue("AssignedPropValueProperty") == null:
                    var property = (ModelObjectProxy)Create(typeof(IProperty));
                    property._owner = this;
                    property.SetValue("Owner", this);
                    property.SetValue("Definition", GetValue("Definition"));
                    property.SetValue("Qualifier", GetValue("Definition"));
                    SetValue("AssignedPropValueProperty", property);
                    result = property;
                    return true;
                case "CreateProperty" when args.Length > 0 && args[0] is ISimpleCondition condition:
                    result = condition.AssignedPropValueProperty;
                    return true;
                case "GetPropertyOwnerScopeItems" when this is IPropertyOwnerScope && method.IsGenericMethod:
                    var top = this;
                    while (top._owner != null)
                    {
                        top = top._owner;
                    }

                    var ownerType = method.GetGenericArguments()[0];
                    result = top.RegistryCollections(new HashSet<ModelObjectProxy>())
                        .SelectMany(collection => collection.Cast<object>().ToList())
                        .OfType<ModelObjectProxy>()
                        .Where(owner => ownerType.IsInstanceOfType(owner) && !owner._deleted && Holds(owner))
                        .Distinct()
                        .Select(owner =>
                        {
                            var item = (ModelObjectProxy)Create(typeof(IPropertyOwnerScopeItem));
                            item.SetValue("PropertyOwner", owner);
                            return (IPropertyOwnerScopeItem)item;
                        })
                        .ToList();
                    return true;
            }

            return false;
        }

        /// <summary> Whether this scope holds <paramref name="owner"/>. </summary>
        private bool Holds(ModelObjectProxy owner)
        {
            switch (this)
            {
                case ISimpleCondition condition:
                    var expected = condition.AssignedPropValueProperty.Value?.ToProxy();
                    var actual = owner.NameValue((IPropertyDefinition)GetValue("Definition"))
                                 ?? (owner as IPropertyOwner)?.Properties.FirstOrDefault(property => Equals(property.Definition, GetValue("Definition")))?.Value?.ToProxy();
                    return condition.Operation switch
                    {
                        ComparisonOperations.Equal => actual != null && actual.Equals(expected),
                        (int)IntegerComparisonOperation.NotEqual => actual != null && !actual.Equals(expected),
                        (int)IntegerComparisonOperation.NullValue => actual == null,
                        (int)IntegerComparisonOperation.AnyValue => actual != null,
                        _ => false
                    };
                case IComplexCondition complex:
                    var conditions = complex.Conditions.OfType<ModelObjectProxy>().ToList();
                    return complex.IntersectionType ? conditions.All(held => held.Holds(owner)) : conditions.Any(held => held.Holds(owner));
                case IIntersectPropertyOwnerScope:
                    return ((object[])GetValue("Scopes")).Cast<ModelObjectProxy>().All(scope => scope.Holds(owner));
                case ILink link:
                    // A link holds the items linked through it.
                    return link.LinkedItems.Contains(owner as ILinkable);
                default:
                    // The scope of all objects holds every object.
                    return _objectId == 1 && _typeId == RunTimeModelManagerFactory.EnsureTypeId("PropertyOwnerScope");
            }
        }
    }
}
