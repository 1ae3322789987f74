/*
 * Lets interface-typed members be deserialized by picking a concrete class to create. GetTypeInfo
 * starts from the default metadata, asks GetImplType for an implementation and, when one is found,
 * replaces CreateObject with a call to that type's constructor. For an interface, the candidates
 * are tried in order: the first listed derived type, then a single JsonDerivedType attribute, then
 * the naming rule in ResolveGenericInterfaceImpl. A generic contract also gets polymorphism
 * options that name its model, so that values are written as that model.
 */
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace Welletec.Polynom.Web.Api.Client.Json
{
    public class PolymorphicTypeResolver : DefaultJsonTypeInfoResolver
    {
        public PolymorphicTypeResolver()
        {
        }

        private Type? GetImplType(JsonTypeInfo typeInfo)
        {
            if (typeInfo.Type.IsInterface)
            {
                // When derived types are already listed, the first one is used, however many there
                // are.
                if (typeInfo.PolymorphismOptions != null && typeInfo.PolymorphismOptions.DerivedTypes.Count > 0)
                    return typeInfo.PolymorphismOptions.DerivedTypes[0].DerivedType;

                try
                {
                    JsonDerivedTypeAttribute? jsonDerivedInterfaceAttribute = typeInfo.Type.GetCustomAttribute<JsonDerivedTypeAttribute>();

                    if (jsonDerivedInterfaceAttribute != null)
                    {
                        Type implType = jsonDerivedInterfaceAttribute.DerivedType;

                        // The exception is caught below and only printed, so resolution falls
                        // through to the naming rule.
                        if (!typeInfo.Type.IsAssignableFrom(implType))
                            throw new InvalidOperationException("Implementation type is not assignable to annotated type.");

                        return implType;
                    }
                }
                catch (Exception ex) // throws exception if more than one attribute is declared 
                {
                    Console.WriteLine(ex);
                }

                return ResolveGenericInterfaceImpl(typeInfo.Type);
            }

            // Classes, abstract ones included, return null and keep the default object creation.
            return null;
        }

        /// <summary>
        /// Maps an interface to its model by name: IViewpoint in ….Client.Interfaces gives
        /// ….Client.Models.Viewpoint. A generic IFoo&lt;int&gt; has the Name "IFoo`1", so the
        /// lookup finds the definition Foo`1, which is then closed over int.
        /// </summary>
        private static Type? ResolveGenericInterfaceImpl(Type interfaceType)
        {
            if (!interfaceType.IsGenericType)
            {
                return null;
            }

            // The paginated list is one of the base types from Plugins.Contracts, beside its model.
            if (interfaceType.GetGenericTypeDefinition() == typeof(IPaginatedList<>))
            {
                return typeof(PaginatedList<>).MakeGenericType(interfaceType.GetGenericArguments());
            }

            string? interfaceNamespace = interfaceType.Namespace;
            // Only interfaces in a namespace ending in ".Interfaces" and declared in this assembly
            // are mapped.
            if (interfaceNamespace == null || !interfaceNamespace.EndsWith(".Interfaces", StringComparison.Ordinal))
            {
                return null;
            }

            if (interfaceType.Assembly != typeof(PolymorphicTypeResolver).Assembly)
            {
                return null;
            }

            string interfaceName = interfaceType.Name;
            // A name of just "I" or one not starting with 'I' has no model name to derive.
            if (interfaceName.Length < 2 || interfaceName[0] != 'I')
            {
                return null;
            }

            string concreteName = interfaceName.Substring(1);
            string modelNamespace = interfaceNamespace.Substring(0,
                interfaceNamespace.Length - ".Interfaces".Length) + ".Models";

            Assembly asm = interfaceType.Assembly;
            Type? implDefinition = null;

            try
            {
                // GetType returns null when no type has that full name; the fallback then matches
                // on the simple name in any namespace, and the first match wins.
                implDefinition = asm.GetType(modelNamespace + "." + concreteName);

                if (implDefinition == null)
                {
                    // Fall back to scanning the assembly for a concrete type with the matching name.
                    implDefinition = asm.GetTypes().FirstOrDefault(t =>
                        t.IsClass && !t.IsAbstract && t.Name == concreteName);
                }
            }
            catch (ReflectionTypeLoadException)
            {
                // GetTypes throws when some types fail to load; the interface is then left without
                // an implementation.
                return null;
            }

            if (implDefinition == null)
            {
                return null;
            }

            if (!implDefinition.IsGenericTypeDefinition)
            {
                return implDefinition;
            }

            try
            {
                // MakeGenericType throws ArgumentException when the argument count or constraints
                // do not fit, and this gives null.
                return implDefinition.MakeGenericType(interfaceType.GetGenericArguments());
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        /// <summary>
        /// Only CreateObject changes (and, for a generic contract, the model it is written as); member metadata still comes
        /// from the declared type.
        /// </summary>
        public override JsonTypeInfo GetTypeInfo(Type type, JsonSerializerOptions options)
        {
            JsonTypeInfo typeInfo = base.GetTypeInfo(type, options);

            Type? implType = GetImplType(typeInfo);
            if (implType != null)
            {
                // nonPublic: true also allows non-public parameterless constructors; a model
                // without any parameterless constructor fails when the object is created.
                typeInfo.CreateObject = () => Activator.CreateInstance(implType, nonPublic: true)!;

                // A generic contract carries no derived-type attribute: its model is named here, as the attribute names
                // it for the others, so that a value given as the contract is written as its model.
                if (typeInfo.Type.IsGenericType && typeInfo.PolymorphismOptions == null)
                {
                    typeInfo.PolymorphismOptions = new JsonPolymorphismOptions
                    {
                        UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType,
                        DerivedTypes = { new JsonDerivedType(implType) }
                    };
                }
            }

            return typeInfo;
        }
    }
}
