/*
 * Lets System.Text.Json read values declared as interfaces by giving their type metadata a factory
 * for a concrete type. PolymorphicTypeResolver wraps the default resolver: for each requested
 * interface it looks up an implementation in the polymorphism options or JsonDerivedType
 * attributes and plugs in an Activator-based factory. TypeResolvers offers the same idea as a
 * modifier fixed to one interface.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Tests.Requests;

public static class TypeResolvers
{
    public static Action<JsonTypeInfo> AddTypeDiscriminator()
    {
        return typeInfo =>
        {
            if (typeInfo.Type == typeof(IAblePropertyValues))
            {
                typeInfo.CreateObject = () => new AblePropertyValues();
            }
        };
    }
}

public class PolymorphicTypeResolver : DefaultJsonTypeInfoResolver
{
    /// <summary>
    /// Returns the first registered derived type of an interface, so an interface marked with two
    /// JsonDerivedType attributes yields the first; the attribute scan is a fallback, and any
    /// failure there is only printed, giving null.
    /// </summary>
    private Type? GetImplType(JsonTypeInfo typeInfo)
    {
        if (typeInfo.Type.IsInterface)
        {
            if (typeInfo.PolymorphismOptions is { DerivedTypes.Count: > 0 })
            {
                return typeInfo.PolymorphismOptions.DerivedTypes[0].DerivedType;
            }
            try
            {
                Type? derivedType = typeInfo.Type.CustomAttributes
                    .Where(static i => i.AttributeType == typeof(JsonDerivedTypeAttribute))
                    .SelectMany(static i => i.ConstructorArguments)
                    .Where(static i => i.ArgumentType == typeof(Type))
                    .Select(static i => i.Value)
                    .Cast<Type>()
                    .FirstOrDefault();

                if (derivedType != null)
                {
                    return derivedType;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        return null;
    }
    
    public override JsonTypeInfo GetTypeInfo(Type type, JsonSerializerOptions options) {
        JsonTypeInfo typeInfo = base.GetTypeInfo(type, options);

        var deserializationType = GetImplType(typeInfo);
        if (deserializationType is not null) {
            // Activator needs a public parameterless constructor on the found type, otherwise
            // reading throws.
            typeInfo.CreateObject = () => Activator.CreateInstance(deserializationType)!;
        }

        return typeInfo;
    }
}
