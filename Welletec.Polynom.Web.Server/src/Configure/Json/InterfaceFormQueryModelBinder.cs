/*
 * Binds a parameter from the query string. It creates the concrete class named by the declared
 * type's first JsonDerivedType attribute and fills its writable properties from query keys of the
 * same name. Each non-empty value goes through ConvertValue, which chooses enum, primitive or
 * raw-string conversion. A parse failure becomes a ModelState error for that property instead of
 * failing the bind.
 */
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.Extensions.Primitives;
using System;
using System.Linq;
using System.Reflection;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace Welletec.Polynom.Web.Server.Configure.Json
{
    public class InterfaceFormQueryModelBinder : IModelBinder
    {
        public InterfaceFormQueryModelBinder()
        { }

        /// <summary>
        /// Returns the first Type argument across the type's JsonDerivedType attributes, or null if
        /// there is none. With several attributes, only the first one listed counts. A
        /// discriminator argument is skipped because it is not a Type.
        /// </summary>
        private Type GetTypeForInstance(Type type)
        {
            return type.CustomAttributes
                .Where(i => i.AttributeType == typeof(JsonDerivedTypeAttribute))
                .SelectMany(i => i.ConstructorArguments)
                .Where(i => i.ArgumentType == typeof(Type))
                .Select(i => i.Value)
                .Cast<Type>()
                .FirstOrDefault();
        }

        /// <summary>
        /// Parse throws FormatException or OverflowException on bad or out-of-range input, e.g.
        /// "300" for byte; nullable types use their underlying type; other unlisted types yield null.
        /// </summary>
        private object ConvertValueType(Type type, string value)
        {
            if(value == null)
            {
                return null;
            }

            if (type == typeof(byte))
            {
                return byte.Parse(value);
            }

            if (type == typeof(short))
            {
                return short.Parse(value);
            }

            if(type == typeof(int))
            {
                return int.Parse(value);
            }

            if(type == typeof(long))
            {
                return long.Parse(value);
            }

            if(type == typeof(string))
            {
                return value;
            }

            if(type == typeof(double))
            {
                return double.Parse(value);
            }

            if(type == typeof(decimal))
            {
                return decimal.Parse(value);
            }

            if(type == typeof(Guid))
            {
                return Guid.Parse(value);
            }

            if(type == typeof(bool))
            {
                return bool.Parse(value);
            }

            if(type == typeof(DateTime))
            {
                return DateTime.Parse(value);
            }

            var nullableUnderlyingType = Nullable.GetUnderlyingType(type);
            if(nullableUnderlyingType != null)
            {
                return ConvertValueType(nullableUnderlyingType, value);
            }

            return null;
        }

        /// <summary>
        /// Numeric enum input is parsed as the enum's underlying integer type. For example, "7" for
        /// an int-based enum yields a boxed int 7, and "300" for a byte-based enum throws
        /// OverflowException.
        /// </summary>
        private object ConvertEnumValueType(Type type, string value)
        {
            if(value == null)
            {
                return null;
            }

            var underlyingType = Enum.GetUnderlyingType(type);
            return ConvertValueType(underlyingType, value);
        }

        private object ConvertValue(PropertyInfo propertyInfo, string value)
        {
            if(value == null)
            {
                return null;
            }

            var propType = propertyInfo.PropertyType;

            // A string that parses as long is treated as a numeric value; otherwise it is matched
            // against member names, so "Red" gives Color.Red. A name that fails to match falls
            // through to ConvertValueType, which returns null for an enum type.
            if (propType.IsEnum)
            {
                if(long.TryParse(value, out var _))
                {
                    return ConvertEnumValueType(propType, value);
                }

                if(Enum.TryParse(propType, value, out var result))
                {
                    return result;
                }
            }

            // Nullable types also land here and are unwrapped by ConvertValueType; any non-value
            // type gets the raw string.
            if (propType.IsValueType)
            {
                return ConvertValueType(propType, value);
            }

            return value;
        }

        /// <summary>
        /// Any JsonIgnore attribute skips the property, whatever its Condition is.
        /// </summary>
        public bool IgnoreProperty(PropertyInfo propertyInfo)
        {
            if (!propertyInfo.CanWrite)
            {
                return true;
            }

            var ignoreAttribute = propertyInfo.GetCustomAttribute<JsonIgnoreAttribute>();
            if (ignoreAttribute != null)
            {
                return true;
            }

            return false;
        }

        public Task BindModelAsync(ModelBindingContext bindingContext)
        {
            if (bindingContext == null)
            {
                throw new ArgumentNullException(nameof(bindingContext));
            }

            // Without a JsonDerivedType mapping, Result stays unset, so binding counts as failed.
            var instanceType = GetTypeForInstance(bindingContext.ModelType);
            if(instanceType == null)
            {
                return Task.CompletedTask;
            }

            // Needs a public parameterless constructor on the derived class.
            var instance = Activator.CreateInstance(instanceType);
            var propertyList = instanceType.GetProperties();
            foreach (var prop in propertyList)
            {
                if (IgnoreProperty(prop))
                {
                    continue;
                }

                // A missing key converts to null and is skipped. A repeated key is joined with
                // commas, so ?id=1&id=2 passes "1,2" to int.Parse, which throws FormatException.
                StringValues queryValue = bindingContext.HttpContext.Request.Query[prop.Name];

                if (!string.IsNullOrEmpty(queryValue))
                {
                    try
                    {
                        prop.SetValue(instance, ConvertValue(prop, queryValue));
                    }
                    catch (Exception ex) when (ex is FormatException || ex is OverflowException)
                    {
                        // The property keeps its default value; other exception types are not
                        // caught here.
                        bindingContext.ModelState.TryAddModelError(prop.Name, ex.Message);
                    }
                }
            }

            // Reported as success even when some properties failed, so callers must check
            // ModelState.
            bindingContext.Result = ModelBindingResult.Success(instance);

            return Task.CompletedTask;
        }
    }
}
