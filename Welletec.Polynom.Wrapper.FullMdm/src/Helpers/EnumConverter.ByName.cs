/*
 * Converts enum values between model-side and API-side enum types by member name, and translates
 * the raw numbers stored for a comparing condition. Each one-line method wraps ConvertByName.
 * ConvertByName sends enums marked with FlagsAttribute through a per-flag loop and all others
 * through ConvertSingleByName. The four Get...Compare... methods take an int plus the condition's
 * MixedComparisonType and pick a property type through ToFamilyPropertyType. They then cast the
 * int to that type's comparison enum, convert it, and cast the result back to int. A member added
 * on one side only, or renamed, makes every value that uses it unconvertible.
 */
using System;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.EnumWithDescription;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Core = Welletec.Polynom.Wrapper;
using CoreClassificationTreeOptions = Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.TreeView.ClassificationTreeOptions;
using CoreScopesTreeViewKind = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.TreeView.ScopesTreeViewKind;
using CoreScopesTreeViewOptions = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.TreeView.ScopesTreeViewOptions;
using PropertyMixedComparisonType = Welletec.Polynom.Wrapper.FullMdm.Enums.PropertyMixedComparisonType;

namespace Welletec.Polynom.Wrapper.FullMdm.Helpers
{
    /// <summary>
    /// Converters between the enums of the wrapper and the enums of the API whose members carry the
    /// same names. A value is carried over by the names of its members (a combination of flags by
    /// the names of its flags), so the two enums may number their members differently; a value
    /// without a counterpart of the same name throws ArgumentOutOfRangeException.
    /// </summary>
    public static partial class EnumConverter
    {
        /// <summary>
        /// To methods take the model enum and return the API enum of the same comparison, and From
        /// methods go back. GetApiCompareOperation uses the To direction, and
        /// GetModelCompareOperation uses From.
        /// </summary>
        public static DoubleCompareOperation ToDoubleCompareOperation(DoubleComparisonOperation value) => ConvertByName<DoubleCompareOperation>(value);
        public static DoubleComparisonOperation FromDoubleCompareOperation(DoubleCompareOperation value) => ConvertByName<DoubleComparisonOperation>(value);
        /// <summary>
        /// If an options enum carries FlagsAttribute, ConvertByName converts it flag by flag;
        /// otherwise the whole value is converted as one member.
        /// </summary>
        public static DoubleCompareOptions ToDoubleCompareOptions(DoubleComparisonOptions value) => ConvertByName<DoubleCompareOptions>(value);
        public static DoubleComparisonOptions FromDoubleCompareOptions(DoubleCompareOptions value) => ConvertByName<DoubleComparisonOptions>(value);

        public static StringCompareOperation ToStringCompareOperation(StringBasedComparisonOperation value) => ConvertByName<StringCompareOperation>(value);
        public static StringBasedComparisonOperation FromStringCompareOperation(StringCompareOperation value) => ConvertByName<StringBasedComparisonOperation>(value);
        public static StringCompareOptions ToStringCompareOptions(StringBasedComparisonOptions value) => ConvertByName<StringCompareOptions>(value);
        public static StringBasedComparisonOptions FromStringCompareOptions(StringCompareOptions value) => ConvertByName<StringBasedComparisonOptions>(value);

        public static BooleanCompareOperation ToBooleanCompareOperation(BooleanComparisonOperation value) => ConvertByName<BooleanCompareOperation>(value);
        public static BooleanComparisonOperation FromBooleanCompareOperation(BooleanCompareOperation value) => ConvertByName<BooleanComparisonOperation>(value);
        public static BooleanCompareOptions ToBooleanCompareOptions(BooleanComparisonOptions value) => ConvertByName<BooleanCompareOptions>(value);
        public static BooleanComparisonOptions FromBooleanCompareOptions(BooleanCompareOptions value) => ConvertByName<BooleanComparisonOptions>(value);

        public static ColorCompareOperation ToColorCompareOperation(ColorComparisonOperation value) => ConvertByName<ColorCompareOperation>(value);
        public static ColorComparisonOperation FromColorCompareOperation(ColorCompareOperation value) => ConvertByName<ColorComparisonOperation>(value);
        public static ColorCompareOptions ToColorCompareOptions(ColorComparisonOptions value) => ConvertByName<ColorCompareOptions>(value);
        public static ColorComparisonOptions FromColorCompareOptions(ColorCompareOptions value) => ConvertByName<ColorComparisonOptions>(value);

        public static OpticCompareOperation ToOpticCompareOperation(OpticalComparisonOperation value) => ConvertByName<OpticCompareOperation>(value);
        public static OpticalComparisonOperation FromOpticCompareOperation(OpticCompareOperation value) => ConvertByName<OpticalComparisonOperation>(value);
        public static OpticCompareOptions ToOpticCompareOptions(OpticalComparisonOptions value) => ConvertByName<OpticCompareOptions>(value);
        public static OpticalComparisonOptions FromOpticCompareOptions(OpticCompareOptions value) => ConvertByName<OpticalComparisonOptions>(value);

        public static DateTimeCompareOperation ToDateTimeCompareOperation(DateTimeComparisonOperation value) => ConvertByName<DateTimeCompareOperation>(value);
        public static DateTimeComparisonOperation FromDateTimeCompareOperation(DateTimeCompareOperation value) => ConvertByName<DateTimeComparisonOperation>(value);
        public static DateTimeCompareOptions ToDateTimeCompareOptions(DateTimeComparisonOptions value) => ConvertByName<DateTimeCompareOptions>(value);
        public static DateTimeComparisonOptions FromDateTimeCompareOptions(DateTimeCompareOptions value) => ConvertByName<DateTimeComparisonOptions>(value);

        public static ImageCompareOperation ToImageCompareOperation(ImageComparisonOperation value) => ConvertByName<ImageCompareOperation>(value);
        public static ImageComparisonOperation FromImageCompareOperation(ImageCompareOperation value) => ConvertByName<ImageComparisonOperation>(value);
        public static ImageCompareOptions ToImageCompareOptions(ImageComparisonOptions value) => ConvertByName<ImageCompareOptions>(value);
        public static ImageComparisonOptions FromImageCompareOptions(ImageCompareOptions value) => ConvertByName<ImageComparisonOptions>(value);

        /// <summary>
        /// The rich-text converters share StringBasedComparisonOperation and
        /// StringBasedComparisonOptions with the string ones, so one model value can become either
        /// API enum. Both API enums therefore need the name of every model member that is
        /// converted.
        /// </summary>
        public static RtfCompareOperation ToRtfCompareOperation(StringBasedComparisonOperation value) => ConvertByName<RtfCompareOperation>(value);
        public static StringBasedComparisonOperation FromRtfCompareOperation(RtfCompareOperation value) => ConvertByName<StringBasedComparisonOperation>(value);
        public static RtfCompareOptions ToRtfCompareOptions(StringBasedComparisonOptions value) => ConvertByName<RtfCompareOptions>(value);
        public static StringBasedComparisonOptions FromRtfCompareOptions(RtfCompareOptions value) => ConvertByName<StringBasedComparisonOptions>(value);

        /// <summary>
        /// The Enum, Set and Integer pairs, like the Rtf pair and the EnumBool to EnumString pairs,
        /// are never chosen by the Get...Compare... methods below, because ToFamilyPropertyType
        /// maps no mixed type to them.
        /// </summary>
        public static EnumCompareOperation ToEnumCompareOperation(EnumComparisonOperation value) => ConvertByName<EnumCompareOperation>(value);
        public static EnumComparisonOperation FromEnumCompareOperation(EnumCompareOperation value) => ConvertByName<EnumComparisonOperation>(value);
        public static EnumCompareOptions ToEnumCompareOptions(EnumComparisonOptions value) => ConvertByName<EnumCompareOptions>(value);
        public static EnumComparisonOptions FromEnumCompareOptions(EnumCompareOptions value) => ConvertByName<EnumComparisonOptions>(value);

        public static SetCompareOperation ToSetCompareOperation(SetComparisonOperation value) => ConvertByName<SetCompareOperation>(value);
        public static SetComparisonOperation FromSetCompareOperation(SetCompareOperation value) => ConvertByName<SetComparisonOperation>(value);
        public static SetCompareOptions ToSetCompareOptions(SetComparisonOptions value) => ConvertByName<SetCompareOptions>(value);
        public static SetComparisonOptions FromSetCompareOptions(SetCompareOptions value) => ConvertByName<SetComparisonOptions>(value);

        public static IntegerCompareOperation ToIntegerCompareOperation(IntegerComparisonOperation value) => ConvertByName<IntegerCompareOperation>(value);
        public static IntegerComparisonOperation FromIntegerCompareOperation(IntegerCompareOperation value) => ConvertByName<IntegerComparisonOperation>(value);
        public static IntegerCompareOptions ToIntegerCompareOptions(IntegerComparisonOptions value) => ConvertByName<IntegerCompareOptions>(value);
        public static IntegerComparisonOptions FromIntegerCompareOptions(IntegerCompareOptions value) => ConvertByName<IntegerComparisonOptions>(value);

        public static BinaryCompareOperation ToBinaryCompareOperation(BinaryComparisonOperation value) => ConvertByName<BinaryCompareOperation>(value);
        public static BinaryComparisonOperation FromBinaryCompareOperation(BinaryCompareOperation value) => ConvertByName<BinaryComparisonOperation>(value);
        public static BinaryCompareOptions ToBinaryCompareOptions(BinaryComparisonOptions value) => ConvertByName<BinaryCompareOptions>(value);
        public static BinaryComparisonOptions FromBinaryCompareOptions(BinaryCompareOptions value) => ConvertByName<BinaryComparisonOptions>(value);

        public static GuidCompareOperation ToGuidCompareOperation(GuidComparisonOperation value) => ConvertByName<GuidCompareOperation>(value);
        public static GuidComparisonOperation FromGuidCompareOperation(GuidCompareOperation value) => ConvertByName<GuidComparisonOperation>(value);
        public static GuidCompareOptions ToGuidCompareOptions(GuidComparisonOptions value) => ConvertByName<GuidCompareOptions>(value);
        public static GuidComparisonOptions FromGuidCompareOptions(GuidCompareOptions value) => ConvertByName<GuidComparisonOptions>(value);

        public static EnumBoolCompareOperation ToEnumBoolCompareOperation(EnumBoolComparisonOperation value) => ConvertByName<EnumBoolCompareOperation>(value);
        public static EnumBoolComparisonOperation FromEnumBoolCompareOperation(EnumBoolCompareOperation value) => ConvertByName<EnumBoolComparisonOperation>(value);
        public static EnumBoolCompareOptions ToEnumBoolCompareOptions(EnumBoolComparisonOptions value) => ConvertByName<EnumBoolCompareOptions>(value);
        public static EnumBoolComparisonOptions FromEnumBoolCompareOptions(EnumBoolCompareOptions value) => ConvertByName<EnumBoolComparisonOptions>(value);

        public static EnumDoubleCompareOperation ToEnumDoubleCompareOperation(EnumDoubleComparisonOperation value) => ConvertByName<EnumDoubleCompareOperation>(value);
        public static EnumDoubleComparisonOperation FromEnumDoubleCompareOperation(EnumDoubleCompareOperation value) => ConvertByName<EnumDoubleComparisonOperation>(value);
        public static EnumDoubleCompareOptions ToEnumDoubleCompareOptions(EnumDoubleComparisonOptions value) => ConvertByName<EnumDoubleCompareOptions>(value);
        public static EnumDoubleComparisonOptions FromEnumDoubleCompareOptions(EnumDoubleCompareOptions value) => ConvertByName<EnumDoubleComparisonOptions>(value);

        public static EnumIntCompareOperation ToEnumIntCompareOperation(EnumIntComparisonOperation value) => ConvertByName<EnumIntCompareOperation>(value);
        public static EnumIntComparisonOperation FromEnumIntCompareOperation(EnumIntCompareOperation value) => ConvertByName<EnumIntComparisonOperation>(value);
        public static EnumIntCompareOptions ToEnumIntCompareOptions(EnumIntComparisonOptions value) => ConvertByName<EnumIntCompareOptions>(value);
        public static EnumIntComparisonOptions FromEnumIntCompareOptions(EnumIntCompareOptions value) => ConvertByName<EnumIntComparisonOptions>(value);

        public static EnumStringCompareOperation ToEnumStringCompareOperation(EnumStringComparisonOperation value) => ConvertByName<EnumStringCompareOperation>(value);
        public static EnumStringComparisonOperation FromEnumStringCompareOperation(EnumStringCompareOperation value) => ConvertByName<EnumStringComparisonOperation>(value);
        public static EnumStringCompareOptions ToEnumStringCompareOptions(EnumStringComparisonOptions value) => ConvertByName<EnumStringCompareOptions>(value);
        public static EnumStringComparisonOptions FromEnumStringCompareOptions(EnumStringCompareOptions value) => ConvertByName<EnumStringComparisonOptions>(value);

        /// <summary>
        /// The ticket, user status, transaction group and compatibility converters are extension
        /// methods, so they can be called on the value, for example status.ToUserStatus(). The
        /// others need the static call.
        /// </summary>
        public static TicketNature ToTicketNature(this Core.Tickets.TicketNature value) => ConvertByName<TicketNature>(value);
        public static Core.Tickets.TicketNature FromTicketNature(this TicketNature value) => ConvertByName<Core.Tickets.TicketNature>(value);

        public static TicketPriority ToTicketPriority(this Core.Tickets.TicketPriority value) => ConvertByName<TicketPriority>(value);
        public static Core.Tickets.TicketPriority FromTicketPriority(this TicketPriority value) => ConvertByName<Core.Tickets.TicketPriority>(value);

        public static TicketStatus ToTicketStatus(this Core.Tickets.TicketStatus value) => ConvertByName<TicketStatus>(value);
        public static Core.Tickets.TicketStatus FromTicketStatus(this TicketStatus value) => ConvertByName<Core.Tickets.TicketStatus>(value);

        public static TicketMessageType ToTicketMessageType(this Core.Tickets.TicketMessageType value) => ConvertByName<TicketMessageType>(value);
        public static Core.Tickets.TicketMessageType FromTicketMessageType(this TicketMessageType value) => ConvertByName<Core.Tickets.TicketMessageType>(value);

        public static UserStatus ToUserStatus(this Core.Security.UserStatus value) => ConvertByName<UserStatus>(value);
        public static Core.Security.UserStatus FromUserStatus(this UserStatus value) => ConvertByName<Core.Security.UserStatus>(value);

        public static TreeFilterOptions ToTreeFilterOptions(Core.Common.Extensions.Model.VirtualTreeView.TreeFilterOptions value) => ConvertByName<TreeFilterOptions>(value);
        public static Core.Common.Extensions.Model.VirtualTreeView.TreeFilterOptions FromTreeFilterOptions(TreeFilterOptions value) => ConvertByName<Core.Common.Extensions.Model.VirtualTreeView.TreeFilterOptions>(value);

        public static SessionRecordsGroupResult ToSessionRecordsGroupResult(Core.EventLogRecords.SessionRecordsGroupResult value) => ConvertByName<SessionRecordsGroupResult>(value);
        public static Core.EventLogRecords.SessionRecordsGroupResult FromSessionRecordsGroupResult(SessionRecordsGroupResult value) => ConvertByName<Core.EventLogRecords.SessionRecordsGroupResult>(value);

        public static TransactionRecordsGroupResult ToTransactionRecordsGroupResult(this Core.EventLogRecords.TransactionRecordsGroupResult value) => ConvertByName<TransactionRecordsGroupResult>(value);
        public static Core.EventLogRecords.TransactionRecordsGroupResult FromTransactionRecordsGroupResult(this TransactionRecordsGroupResult value) => ConvertByName<Core.EventLogRecords.TransactionRecordsGroupResult>(value);

        public static CompatibilityDirection ToCompatibilityDirection(this Core.Properties.CompatibilityDirection value) => ConvertByName<CompatibilityDirection>(value);
        public static Core.Properties.CompatibilityDirection FromCompatibilityDirection(this CompatibilityDirection value) => ConvertByName<Core.Properties.CompatibilityDirection>(value);

        public static CoreClassificationTreeOptions FromClassificationTreeOptions(Enums.ClassificationTreeOptions value) => ConvertByName<CoreClassificationTreeOptions>(value);

        public static ScopeTreeOptions ToScopeTreeOptions(CoreScopesTreeViewOptions value) => ConvertByName<ScopeTreeOptions>(value);
        public static CoreScopesTreeViewOptions FromScopeTreeOptions(ScopeTreeOptions value) => ConvertByName<CoreScopesTreeViewOptions>(value);
        public static ScopeTreeKind ToScopeTreeKind(CoreScopesTreeViewKind value) => ConvertByName<ScopeTreeKind>(value);

        /// <summary>
        /// PropertyType is the API enum that ToFamilyPropertyType returns; its Null member marks a
        /// mixed type that maps to no comparison enums.
        /// </summary>
        public static PropertyType ToPropertyType(PropertyDefinitionType value) => ConvertByName<PropertyType>(value);
        public static PropertyDefinitionType FromPropertyType(PropertyType value) => ConvertByName<PropertyDefinitionType>(value);

        /// <summary>
        /// PropertyMixedComparisonType resolves through the alias to the FullMdm.Enums type, and
        /// ToFamilyPropertyType depends on this conversion.
        /// </summary>
        public static PropertyMixedComparisonType ToPropertyMixedComparisonType(MixedComparisonType value) => ConvertByName<PropertyMixedComparisonType>(value);
        public static MixedComparisonType FromPropertyMixedComparisonType(PropertyMixedComparisonType value) => ConvertByName<MixedComparisonType>(value);

        /// <summary>
        /// The API number of a stored operation of a comparing condition: the operation is read
        /// with the comparison enums of the property type that stands for the condition's family.
        /// </summary>
        public static int GetApiCompareOperation(int coreOperation, MixedComparisonType currentType)
        {
            // Example: a Numeric condition maps to Double. The number is cast to
            // DoubleComparisonOperation, carried into DoubleCompareOperation by its member name,
            // and returned as that member's number, which may differ from the input. Only Null
            // reaches the default arm, since ToFamilyPropertyType returns nothing else outside the
            // nine listed types, and the number then passes unchanged. For an enum without
            // FlagsAttribute, a number that names no member throws instead of passing through.
            return ToFamilyPropertyType(currentType) switch
            {
                PropertyType.Binary => (int)ToBinaryCompareOperation((BinaryComparisonOperation)coreOperation),
                PropertyType.Boolean => (int)ToBooleanCompareOperation((BooleanComparisonOperation)coreOperation),
                PropertyType.Color => (int)ToColorCompareOperation((ColorComparisonOperation)coreOperation),
                PropertyType.DateTime => (int)ToDateTimeCompareOperation((DateTimeComparisonOperation)coreOperation),
                PropertyType.String => (int)ToStringCompareOperation((StringBasedComparisonOperation)coreOperation),
                PropertyType.Image => (int)ToImageCompareOperation((ImageComparisonOperation)coreOperation),
                PropertyType.Double => (int)ToDoubleCompareOperation((DoubleComparisonOperation)coreOperation),
                PropertyType.Optic => (int)ToOpticCompareOperation((OpticalComparisonOperation)coreOperation),
                PropertyType.Guid => (int)ToGuidCompareOperation((GuidComparisonOperation)coreOperation),
                _ => coreOperation
            };
        }

        /// <summary>
        /// The stored number of an API operation of a comparing condition; the reverse of
        /// <see cref="GetApiCompareOperation"/>.
        /// </summary>
        public static int GetModelCompareOperation(int apiOperation, MixedComparisonType currentType)
        {
            // Mirrors GetApiCompareOperation arm for arm with the From converters, so a change to
            // one switch needs the same change in the other.
            return ToFamilyPropertyType(currentType) switch
            {
                PropertyType.Binary => (int)FromBinaryCompareOperation((BinaryCompareOperation)apiOperation),
                PropertyType.Boolean => (int)FromBooleanCompareOperation((BooleanCompareOperation)apiOperation),
                PropertyType.Color => (int)FromColorCompareOperation((ColorCompareOperation)apiOperation),
                PropertyType.DateTime => (int)FromDateTimeCompareOperation((DateTimeCompareOperation)apiOperation),
                PropertyType.String => (int)FromStringCompareOperation((StringCompareOperation)apiOperation),
                PropertyType.Image => (int)FromImageCompareOperation((ImageCompareOperation)apiOperation),
                PropertyType.Double => (int)FromDoubleCompareOperation((DoubleCompareOperation)apiOperation),
                PropertyType.Optic => (int)FromOpticCompareOperation((OpticCompareOperation)apiOperation),
                PropertyType.Guid => (int)FromGuidCompareOperation((GuidCompareOperation)apiOperation),
                _ => apiOperation
            };
        }

        /// <summary>
        /// The API option flags of the stored options of a comparing condition; the reverse of
        /// <see cref="GetModelCompareOptions"/>.
        /// </summary>
        public static int GetApiCompareOptions(int coreOptions, MixedComparisonType currentType)
        {
            // Null gives the options back unchanged. Every other type is passed on as a
            // PropertyType to the GetApiCompareOptions overload that takes one, not back into this
            // method.
            return ToFamilyPropertyType(currentType) switch
            {
                PropertyType.Null => coreOptions,
                var propertyType => GetApiCompareOptions(coreOptions, propertyType)
            };
        }

        /// <summary>
        /// The stored options of API option flags of a comparing condition, read with the
        /// comparison enums of the property type that stands for the condition's family.
        /// </summary>
        public static int GetModelCompareOptions(int apiOptions, MixedComparisonType currentType)
        {
            // Example for an options enum with FlagsAttribute: apiOptions 5, with API flags A = 1
            // and C = 4, yields the model's A | C, whatever numbers the model gives those names.
            // Bits that match no single-bit member are dropped, and 0 gives 0 without any name
            // lookup.
            return ToFamilyPropertyType(currentType) switch
            {
                PropertyType.Binary => (int)FromBinaryCompareOptions((BinaryCompareOptions)apiOptions),
                PropertyType.Boolean => (int)FromBooleanCompareOptions((BooleanCompareOptions)apiOptions),
                PropertyType.Color => (int)FromColorCompareOptions((ColorCompareOptions)apiOptions),
                PropertyType.DateTime => (int)FromDateTimeCompareOptions((DateTimeCompareOptions)apiOptions),
                PropertyType.String => (int)FromStringCompareOptions((StringCompareOptions)apiOptions),
                PropertyType.Image => (int)FromImageCompareOptions((ImageCompareOptions)apiOptions),
                PropertyType.Double => (int)FromDoubleCompareOptions((DoubleCompareOptions)apiOptions),
                PropertyType.Optic => (int)FromOpticCompareOptions((OpticCompareOptions)apiOptions),
                PropertyType.Guid => (int)FromGuidCompareOptions((GuidCompareOptions)apiOptions),
                _ => apiOptions
            };
        }

        /// <summary>
        /// The property type whose comparisons a family of mixed comparisons uses: numbers compare
        /// as doubles, texts as strings, flags as booleans. None and Table have no comparisons.
        /// </summary>
        private static PropertyType ToFamilyPropertyType(MixedComparisonType type)
        {
            // The MixedComparisonType is first carried by name into the FullMdm enum, so a value
            // without a member of the same name there throws before any type is chosen.
            return ToPropertyMixedComparisonType(type) switch
            {
                PropertyMixedComparisonType.Binary => PropertyType.Binary,
                PropertyMixedComparisonType.BooleanBased => PropertyType.Boolean,
                PropertyMixedComparisonType.Color => PropertyType.Color,
                PropertyMixedComparisonType.DateTime => PropertyType.DateTime,
                PropertyMixedComparisonType.TextBased => PropertyType.String,
                PropertyMixedComparisonType.Image => PropertyType.Image,
                PropertyMixedComparisonType.Numeric => PropertyType.Double,
                PropertyMixedComparisonType.Optical => PropertyType.Optic,
                PropertyMixedComparisonType.Guid => PropertyType.Guid,
                _ => PropertyType.Null
            };
        }

        /// <summary>
        /// Only the source enum's FlagsAttribute decides the path; the target enum's attributes
        /// play no part.
        /// </summary>
        private static TTarget ConvertByName<TTarget>(Enum value) where TTarget : struct, Enum
        {
            // A set of flags is converted flag by flag, each by its name; a flag that has no name here has no
            // counterpart there and is left out.
            if (value.GetType().IsDefined(typeof(FlagsAttribute), false))
            {
                // Widened to long so that masks of int, long and smaller underlying types all work
                // the same way.
                var bits = Convert.ToInt64(value);
                var converted = 0L;
                // Enum.GetValues lists only declared members, so set bits that belong to no member
                // are never visited and drop out of the result.
                foreach (Enum flag in Enum.GetValues(value.GetType()))
                {
                    var flagBits = Convert.ToInt64(flag);
                    // A member counts as one flag only if it is non-zero and has a single bit. For
                    // example, 4 gives 4 & 3 = 0 and passes, while a combined member such as 6
                    // gives 6 & 5 = 4 and is skipped. Bits of a combined member therefore count
                    // only through its single-bit members. The last test keeps only flags that are
                    // set in value.
                    if (flagBits != 0 && (flagBits & (flagBits - 1)) == 0 && (bits & flagBits) != 0)
                        converted |= Convert.ToInt64(ConvertSingleByName<TTarget>(flag));
                }

                // Enum.ToObject takes the combined long as it is, so the result can be any mix of
                // the target's flags, including one the target declares under no single name.
                return (TTarget)Enum.ToObject(typeof(TTarget), converted);
            }

            // Enums without FlagsAttribute are converted here as one value.
            return ConvertSingleByName<TTarget>(value);
        }

        private static TTarget ConvertSingleByName<TTarget>(Enum value) where TTarget : struct, Enum
        {
            // A value without a name prints as a number, which would be taken over unchanged;
            // it has no counterpart, like a name the target enum lacks.
            var name = value.ToString();
            // The name is matched with exact letter case, so a target member spelled in a
            // different case counts as missing. A leading '-' is tested beside digits because a
            // negative value without a name prints with a minus sign.
            if (char.IsDigit(name[0]) || name[0] == '-' || !Enum.TryParse(name, false, out TTarget result))
                throw new ArgumentOutOfRangeException(nameof(value), value, null);

            return result;
        }
    }
}
