using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.ComponentConstructorTools.Resources;
using Welletec.Polynom.Tools.Log;
using System.Globalization;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.ComponentConstructorTools
{
    public static class Extensions
    {
        /// <summary>
        /// Возвращает представление значения свойства в виде строки.
        /// </summary>
        /// <param name="valueData">Значение свойства.</param>
        /// <param name="isSimpleValue">Флаг, который указывает,
        /// что нужно вернуть только значение свойства.
        /// <c>true</c>, чтобы не включать поля MinValue и MaxValue свойства <paramref name="valueData"/>.</param>
        /// <returns>Значение свойства в виде строки.</returns>
        public static string ValueAsString(this IPropertyValueData valueData, bool isSimpleValue = false)
        {
            // A null value is reported with the localized NotValue text instead of throwing.
            if (valueData == null)
            {
                return ResourceStrings.NotValue;
            }
            // The object's own ToString is the fallback. It stays the result for None, Reference,
            // Document, Object, Formula, Color, Binary and Table values, for any double mode not
            // handled below, and whenever the switch throws.
            var result = valueData.ToString();
            try
            {
                switch (valueData.Type)
                {
                    case PropertyType.Double:
                        // This is a hard cast, unlike the as-casts below: if the object does not
                        // implement IDoublePropertyValueData, the InvalidCastException is caught
                        // and the ToString fallback is returned.
                        var doubleData = (IDoublePropertyValueData)valueData;
                        switch (doubleData.Mode)
                        {
                            case DoublePropertyMode.Exact:
                                result = doubleData.Value.ToString(CultureInfo.CurrentCulture);
                                break;
                            // Example: MinValue 1 and MaxValue 3 give "1 - 3". isSimpleValue does
                            // not shorten this mode.
                            case DoublePropertyMode.UpperAndLowerLimits:
                                result = doubleData.MinValue.ToString(CultureInfo.CurrentCulture) + " - " +
                                         doubleData.MaxValue.ToString(CultureInfo.CurrentCulture);
                                break;
                            // The upper tolerance comes first: Value 5, UpperTolerance 0.1 and
                            // LowerTolerance 0.2 give "5(0.1; 0.2)", or "5(0,1; 0,2)" under a
                            // culture with a comma decimal separator.
                            case DoublePropertyMode.ExactWithLimitTolerance:
                                result = doubleData.Value.ToString(CultureInfo.CurrentCulture) + "(" +
                                         doubleData.UpperTolerance.ToString(CultureInfo.CurrentCulture) + "; " +
                                         doubleData.LowerTolerance.ToString(CultureInfo.CurrentCulture) + ")";
                                break;
                            // This is the only mode that isSimpleValue changes. Example: Value 5,
                            // MinValue 1 and MaxValue 3 give "5" when simple and "5[1; 3]"
                            // otherwise.
                            case DoublePropertyMode.ExactWithLimits:
                                // Для упрощенного представления одно значение.
                                if (isSimpleValue)
                                {
                                    result = doubleData.Value.ToString(CultureInfo.CurrentCulture);
                                }
                                else
                                {
                                    result = doubleData.Value.ToString(CultureInfo.CurrentCulture) + "[" +
                                         doubleData.MinValue.ToString(CultureInfo.CurrentCulture) + "; " +
                                         doubleData.MaxValue.ToString(CultureInfo.CurrentCulture) + "]";
                                }
                                break;
                        }
                        break;
                    case PropertyType.String:
                        // The remaining cases use as-casts with null propagation, so an object
                        // whose Type does not match its interface yields a null result rather than
                        // an exception.
                        result = (valueData as IStringPropertyValueData)?.Value;
                        break;
                    case PropertyType.Boolean:
                        result = (valueData as IBooleanPropertyValueData)?.Value.ToString();
                        break;
                    case PropertyType.DateTime:
                        // The short date pattern comes from the current culture, so the same date
                        // renders differently per locale.
                        result = (valueData as IDateTimePropertyValueData)?.Value.ToShortDateString();
                        break;
                    case PropertyType.Enum:
                        result = (valueData as IEnumPropertyValueData)?.Value;
                        break;
                    case PropertyType.Integer:
                        result = (valueData as IIntegerPropertyValueData)?.Value.ToString();
                        break;
                    case PropertyType.Guid:
                        result = (valueData as IGuidPropertyValueData)?.Value.ToString();
                        break;
                    case PropertyType.EnumBool:
                        result = (valueData as IEnumBoolPropertyValueData)?.Value.Value.ToString();
                        break;
                    case PropertyType.EnumDouble:
                        result = (valueData as IEnumDoublePropertyValueData)?.Value.Value.ToString();
                        break;
                    case PropertyType.EnumInt:
                        result = (valueData as IEnumIntPropertyValueData)?.Value.Value.ToString();
                        break;
                    case PropertyType.EnumString:
                        result = (valueData as IEnumStringPropertyValueData)?.Value.Value;
                        break;
                    case PropertyType.None:
                    case PropertyType.Reference:
                    case PropertyType.Document:
                    case PropertyType.Object:
                    case PropertyType.Formula:
                    case PropertyType.Color:
                    case PropertyType.Binary:
                    case PropertyType.Table:
                        break;
                    default:
                        // An unknown PropertyType throws inside the try, so the exception is only
                        // logged and the ToString fallback is returned.
                        throw new System.ArgumentOutOfRangeException();
                }
            }
            catch (System.Exception ex)
            {
                // Two log entries are written: first the property type, then the exception itself.
                // The result keeps the value it held before the throw, because each assignment
                // happens only after its expression completes.
                Logger.Current.Error($"ValueAsString {valueData.Type}");
                Logger.Current.Error(ex);
            }
            return result;
        }

        /// <summary>
        /// Converts a boxed double, an int or a numeric string to double. Null and every other
        /// type, including float, long and decimal, return defaultResult.
        /// </summary>
        internal static double ToDouble(this object obj, double defaultResult = 0.0, CultureInfo culture = null)
        {
            if (obj == null)
            {
                return defaultResult;
            }
            else
            {
                if (obj is double)
                {
                    return (double)obj;
                }
                else if (obj is string)
                {
                    double result = 0.0;
                    // Parsing tries the given culture (if any), then the current UI culture, then
                    // the invariant culture, and the first success wins. NumberStyles.Float allows
                    // a sign, a decimal point and an exponent, but no thousands separators.
                    // Example: under a Russian UI culture "1,5" parses as 1.5, while "1.5" falls
                    // through to the invariant attempt. Under an English UI culture "1,5" fails
                    // both attempts, so defaultResult is returned.
                    if (culture != null && double.TryParse(obj as string, NumberStyles.Float, culture, out result))
                    {
                        return result;
                    }
                    // This uses CurrentUICulture, not the CurrentCulture that ValueAsString
                    // formats with, so parsing and formatting follow different settings when the
                    // UI language and regional settings differ.
                    if (double.TryParse(obj as string, NumberStyles.Float, CultureInfo.CurrentUICulture, out result))
                    {
                        return result;
                    }
                    if (double.TryParse(obj as string, NumberStyles.Float, CultureInfo.InvariantCulture, out result))
                    {
                        return result;
                    }
                    return defaultResult;
                }
                else if (obj is int)
                {
                    return System.Convert.ToDouble((int)obj);
                }
                else
                {
                    return defaultResult;
                }
            }
        }
    }
}
