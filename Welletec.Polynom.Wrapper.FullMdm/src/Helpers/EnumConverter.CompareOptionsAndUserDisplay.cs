/*
 * Translates enum values between the core and API sides. GetApiCompareOptions takes a
 * comparison-options value stored as a plain int and picks the core options enum that matches the
 * property type. It hands the cast value to that type's To…CompareOptions converter and returns
 * the converter's result as an int again. The remaining extension methods are paired To/From
 * switches. They map color theme, color highlight, group display mode and apply-color values
 * one-to-one between the Security enums and the FullMdm enums, and throw
 * ArgumentOutOfRangeException for any other value. A To call followed by the matching From call
 * returns the named input member.
 */
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using CommonExtensions =
    Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation;

namespace Welletec.Polynom.Wrapper.FullMdm.Helpers;

/// <summary>
/// Преобразователь для енамов в Api
/// </summary>
public static partial class EnumConverter
{
	#region Formulas

	/// <summary>
	/// Получить тип специально для Api
	/// </summary>
	/// <param name="coreOptions">исходный тип</param>
	/// <param name="propertyType">тип опции</param>	
	public static int GetApiCompareOptions(int coreOptions, PropertyType propertyType)
	{
		// Only this switch decides how coreOptions is read. The same int is cast to a different
		// core enum in each branch, and a C# enum cast never checks that the number is a defined
		// member, so any int reaches the converter. Example: coreOptions 2 with
		// PropertyType.Integer becomes IntegerComparisonOptions 2, goes through
		// ToIntegerCompareOptions, and that result is cast back to int for the caller.
		switch (propertyType)
		{
			case PropertyType.Double:
				// The cast type and the converter in each branch belong to the same property kind.
				// The int carries no marker of its own kind, so the caller's propertyType alone
				// decides how it is interpreted.
				return (int)ToDoubleCompareOptions((CommonExtensions.DoubleComparisonOptions)coreOptions);
			case PropertyType.String:
				// String properties read the value as the shared StringBasedComparisonOptions enum
				// from the Common namespace rather than a string-specific one.
				return (int)ToStringCompareOptions((CommonExtensions.Common.StringBasedComparisonOptions)coreOptions);
			case PropertyType.Boolean:
				return (int)ToBooleanCompareOptions((CommonExtensions.BooleanComparisonOptions)coreOptions);
			case PropertyType.Color:
				return (int)ToColorCompareOptions((CommonExtensions.ColorComparisonOptions)coreOptions);
			case PropertyType.Optic:
				return (int)ToOpticCompareOptions((CommonExtensions.OpticalComparisonOptions)coreOptions);
			case PropertyType.DateTime:
				return (int)ToDateTimeCompareOptions((CommonExtensions.DateTimeComparisonOptions)coreOptions);
			case PropertyType.Image:
				return (int)ToImageCompareOptions((CommonExtensions.ImageComparisonOptions)coreOptions);
			case PropertyType.Rtf:
				// Rtf casts to the same StringBasedComparisonOptions source enum as String but
				// goes through ToRtfCompareOptions, so its API mapping is set separately from the
				// String one.
				return (int)ToRtfCompareOptions((CommonExtensions.Common.StringBasedComparisonOptions)coreOptions);
			case PropertyType.Enum:
				// Plain Enum properties use EnumComparisonOptions; the four described-enum kinds
				// below use their own enums under EnumWithDescription instead.
				return (int)ToEnumCompareOptions((CommonExtensions.EnumComparisonOptions)coreOptions);
			case PropertyType.Set:
				return (int)ToSetCompareOptions((CommonExtensions.SetComparisonOptions)coreOptions);
			case PropertyType.Integer:
				// Integer has its own IntegerComparisonOptions, separate from the
				// DoubleComparisonOptions used for Double.
				return (int)ToIntegerCompareOptions((CommonExtensions.IntegerComparisonOptions)coreOptions);
			case PropertyType.Binary:
				return (int)ToBinaryCompareOptions((CommonExtensions.BinaryComparisonOptions)coreOptions);
			case PropertyType.Guid:
				// Binary and Guid properties each use a dedicated comparison enum and converter,
				// cast from the same incoming int.
				return (int)ToGuidCompareOptions((CommonExtensions.GuidComparisonOptions)coreOptions);
			case PropertyType.EnumBool:
				// EnumBool, EnumDouble, EnumInt and EnumString each cast to a nested enum under
				// EnumWithDescription, one per underlying value kind.
				return (int)ToEnumBoolCompareOptions((CommonExtensions.EnumWithDescription.EnumBoolComparisonOptions)coreOptions);
			case PropertyType.EnumDouble:
				return (int)ToEnumDoubleCompareOptions((CommonExtensions.EnumWithDescription.EnumDoubleComparisonOptions)coreOptions);
			case PropertyType.EnumInt:
				return (int)ToEnumIntCompareOptions((CommonExtensions.EnumWithDescription.EnumIntComparisonOptions)coreOptions);
			case PropertyType.EnumString:
				return (int)ToEnumStringCompareOptions((CommonExtensions.EnumWithDescription.EnumStringComparisonOptions)coreOptions);
			// PropertyType.Null has no converter, so the value is returned exactly as given, with
			// no cast in either direction.
			case PropertyType.Null:
				return coreOptions;
			default:
				// Any other PropertyType, including an int cast to PropertyType that names no
				// member, throws ArgumentOutOfRangeException without a parameter name or message.
				throw new ArgumentOutOfRangeException();
		}
	}

	#endregion

	#region Color theme and other enums

	/// <summary>
	/// Преобразование из <see cref="Security.ColorTheme"/> в <see cref="ColorTheme"/>.
	/// </summary>
	/// <param name="coreElementColorTheme">Цветовая тема</param>
	/// <returns>Значение типа <see cref="ColorTheme"/></returns>
	public static FullMdm.Enums.ColorTheme ToColorTheme(this Security.ColorTheme coreElementColorTheme) => coreElementColorTheme switch
	{
		Security.ColorTheme.Light     => ColorTheme.Light,
		Security.ColorTheme.Gray      => ColorTheme.Gray,
		Security.ColorTheme.Dark      => ColorTheme.Dark,
		_ => throw new ArgumentOutOfRangeException(nameof(coreElementColorTheme), coreElementColorTheme, null)
	};

	/// <summary>
	/// Преобразование из <see cref="ColorTheme"/> в <see cref="Security.ColorTheme"/>.
	/// </summary>
	/// <param name="coreElementColorTheme">Цветовая тема</param>
	/// <returns>Значение типа <see cref="Security.ColorTheme"/></returns>
	public static Security.ColorTheme FromColorTheme(this ColorTheme coreElementColorTheme) => coreElementColorTheme switch
	{
		ColorTheme.Light     => Security.ColorTheme.Light,
		ColorTheme.Gray      => Security.ColorTheme.Gray,
		ColorTheme.Dark      => Security.ColorTheme.Dark,
		_ => throw new ArgumentOutOfRangeException(nameof(coreElementColorTheme), coreElementColorTheme, null)
	};

	/// <summary>
	/// Преобразование из <see cref="Security.ColorHighlight"/> в <see cref="ColorHighlight"/>.
	/// </summary>
	/// <param name="coreElementColorHighlight">Цветовая подсветка</param>
	/// <returns>Значение типа <see cref="ColorHighlight"/></returns>
	public static FullMdm.Enums.ColorHighlight ToColorHighlight(this Security.ColorHighlight coreElementColorHighlight) => coreElementColorHighlight switch
	{
		Security.ColorHighlight.Blue     => ColorHighlight.Blue,
		Security.ColorHighlight.Green    => ColorHighlight.Green,
		Security.ColorHighlight.Pink     => ColorHighlight.Pink,
		_ => throw new ArgumentOutOfRangeException(nameof(coreElementColorHighlight), coreElementColorHighlight, null)
	};
    
	/// <summary>
	/// Преобразование из <see cref="ColorHighlight"/> в <see cref="Security.ColorHighlight"/>.
	/// </summary>
	/// <param name="coreElementColorHighlight">Цветовая подсветка</param>
	/// <returns>Значение типа <see cref="Security.ColorHighlight"/></returns>
	public static Security.ColorHighlight FromColorHighlight(this ColorHighlight coreElementColorHighlight) => coreElementColorHighlight switch
	{
		ColorHighlight.Blue     => Security.ColorHighlight.Blue,
		ColorHighlight.Green    => Security.ColorHighlight.Green,
		ColorHighlight.Pink     => Security.ColorHighlight.Pink,
		_ => throw new ArgumentOutOfRangeException(nameof(coreElementColorHighlight), coreElementColorHighlight, null)
	};

	/// <summary>
	/// Преобразование из <see cref="Security.GroupDisplayMode"/> в <see cref="GroupDisplayMode"/>.
	/// </summary>
	/// <param name="coreElementGroupDisplayMode">Режим отображения группы</param>
	/// <returns>Значение типа <see cref="GroupDisplayMode"/></returns>
	public static FullMdm.Enums.GroupDisplayMode ToGroupDisplayMode(this Security.GroupDisplayMode coreElementGroupDisplayMode) => coreElementGroupDisplayMode switch
	{
		Security.GroupDisplayMode.List     => GroupDisplayMode.List,
		Security.GroupDisplayMode.Table    => GroupDisplayMode.Table,
		Security.GroupDisplayMode.Tile     => GroupDisplayMode.Tile,
		_ => throw new ArgumentOutOfRangeException(nameof(coreElementGroupDisplayMode), coreElementGroupDisplayMode, null)
	};

	/// <summary>
	/// Преобразование из <see cref="GroupDisplayMode"/> в <see cref="Security.GroupDisplayMode"/>.
	/// </summary>
	/// <param name="coreElementGroupDisplayMode">Режим отображения группы</param>
	/// <returns>Значение типа <see cref="Security.GroupDisplayMode"/></returns>
	public static Security.GroupDisplayMode FromGroupDisplayMode(this GroupDisplayMode coreElementGroupDisplayMode) => coreElementGroupDisplayMode switch
	{
		GroupDisplayMode.List     => Security.GroupDisplayMode.List,
		GroupDisplayMode.Table    => Security.GroupDisplayMode.Table,
		GroupDisplayMode.Tile     => Security.GroupDisplayMode.Tile,
		_ => throw new ArgumentOutOfRangeException(nameof(coreElementGroupDisplayMode), coreElementGroupDisplayMode, null)
	};

	/// <summary>
	/// Преобразование из <see cref="Security.ApplyColor"/> в <see cref="ApplyColor"/>.
	/// </summary>
	/// <param name="coreElementApplyColor">Применить цвет</param>
	/// <returns>Значение типа <see cref="ApplyColor"/></returns>
	public static FullMdm.Enums.ApplyColor ToApplyColor(this Security.ApplyColor coreElementApplyColor) => coreElementApplyColor switch
	{
		Security.ApplyColor.Always     => ApplyColor.Always,
		Security.ApplyColor.Never      => ApplyColor.Never,
		Security.ApplyColor.OnRequest  => ApplyColor.OnRequest,
		_ => throw new ArgumentOutOfRangeException(nameof(coreElementApplyColor), coreElementApplyColor, null)
	};

	/// <summary>
	/// Преобразование из <see cref="ApplyColor"/> в <see cref="Security.ApplyColor"/>.
	/// </summary>
	/// <param name="coreElementApplyColor">Применить цвет</param>
	/// <returns>Значение типа <see cref="Security.ApplyColor"/></returns>
	public static Security.ApplyColor FromApplyColor(this ApplyColor coreElementApplyColor) => coreElementApplyColor switch
	{
		ApplyColor.Always     => Security.ApplyColor.Always,
		ApplyColor.Never      => Security.ApplyColor.Never,
		ApplyColor.OnRequest  => Security.ApplyColor.OnRequest,
		_ => throw new ArgumentOutOfRangeException(nameof(coreElementApplyColor), coreElementApplyColor, null)
	};

	#endregion
}
