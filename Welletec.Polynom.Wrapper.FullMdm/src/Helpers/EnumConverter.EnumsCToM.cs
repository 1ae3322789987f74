/*
 * Translates enum values in both directions between the types in the FullMdm Enums namespace and
 * their counterparts in the tree-view, value, event log, scope, locate and notification
 * namespaces, imported here under aliases. Flag-style option sets are rebuilt bit by bit: the
 * result starts at None and gains a member only when HasFlag finds the matching flag in the input,
 * so only flags named in the checks carry over. Single-choice enums go through a switch that
 * matches members by name and throws ArgumentOutOfRangeException for any value it does not list.
 * Methods come in To/From pairs for opposite directions and keep no state, so they can be called
 * in any order.
 */
using ArgumentOutOfRangeException = System.ArgumentOutOfRangeException;
using ConceptClassificationTreeOptions = Welletec.Polynom.Wrapper.FullMdm.Enums.ConceptClassificationTreeOptions;
using ConceptClassificationTreeViewOptions = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.TreeView.ConceptClassificationTreeOptions;
using ConceptPropertySourcesTreeOptions = Welletec.Polynom.Wrapper.FullMdm.Enums.ConceptPropertySourcesTreeOptions;
using ConceptPropertySourcesTreeViewOptions = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.TreeView.ConceptPropertySourcesTreeViewOptions;
using CoreDoubleValueKind = Welletec.Polynom.Common.Values.Double.DoubleValueKind;
using CoreElementLinksTreeOptions = Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.TreeView.CoreElementLinksTreeOptions;
using CoreEventRecordTypes = Welletec.Polynom.Wrapper.EventLogRecords.EventRecordTypes;
using ElementLinksTreeOptions = Welletec.Polynom.Wrapper.FullMdm.Enums.ElementLinksTreeOptions;
using FavoritesTreeOptions = Welletec.Polynom.Wrapper.FullMdm.Enums.FavoritesTreeOptions;
using FavoritesTreeViewOptions = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites.TreeView.FavoritesTreeOptions;
using FormulaTreeOptions = Welletec.Polynom.Wrapper.FullMdm.Enums.FormulaTreeOptions;
using FormulaTreeViewOptions = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.TreeView.FormulaTreeViewOptions;
using LinkDefinitionEndMultiplicity = Welletec.Polynom.Wrapper.Properties.LinkDefinitionEndMultiplicity;
using LinkEndMultiplicity = Welletec.Polynom.Wrapper.FullMdm.Enums.LinkEndMultiplicity;
using LinkedWithOptions = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.LinkedWithOptions;
using LocateOptions = Welletec.Polynom.Wrapper.FullMdm.Enums.LocateOptions;
using LocateWrapperOptions = Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider.LocateWrapperOptions;
using MailAuthenticationMechanism = Welletec.Polynom.Wrapper.FullMdm.Enums.MailAuthenticationMechanism;
using MailBodyEncoding = Welletec.Polynom.Wrapper.FullMdm.Enums.MailBodyEncoding;

namespace Welletec.Polynom.Wrapper.FullMdm.Helpers
{
    public static partial class EnumConverter
    {
        /// <summary>
        /// Extension method on the view-side classification options, so it can be called as
        /// value.ToConceptClassificationTreeOptions(). The result holds only the members named in
        /// the checks below.
        /// </summary>
        public static ConceptClassificationTreeOptions ToConceptClassificationTreeOptions(
            this ConceptClassificationTreeViewOptions coreElementConceptClassificationTreeOptions)
        {
            // Starting from None means an input with none of the checked flags yields None instead
            // of throwing.
            var elementConceptClassificationTreeOptions = ConceptClassificationTreeOptions.None;
            // HasFlag is true only when every bit of the named flag is present in the input, so a
            // value holding just part of a multi-bit flag is not translated.
            if (coreElementConceptClassificationTreeOptions.HasFlag(ConceptClassificationTreeViewOptions.ShowNameAndDescription))
                elementConceptClassificationTreeOptions |= ConceptClassificationTreeOptions.ShowNameAndDescription;

            if (coreElementConceptClassificationTreeOptions.HasFlag(ConceptClassificationTreeViewOptions.None))
                elementConceptClassificationTreeOptions |= ConceptClassificationTreeOptions.None;

            // Returns the rebuilt flag set, so unnamed bits of the input do not pass through.
            return elementConceptClassificationTreeOptions;
        }

        /// <summary>
        /// Converts in the opposite direction. It is not declared with this, so it must be called
        /// as EnumConverter.FromConceptClassificationTreeOptions(value).
        /// </summary>
        public static ConceptClassificationTreeViewOptions FromConceptClassificationTreeOptions(
            ConceptClassificationTreeOptions coreElementConceptClassificationTreeOptions)
        {
            // The view-side result starts empty and collects only the flags found by the checks
            // that follow.
            var elementConceptClassificationTreeOptions = ConceptClassificationTreeViewOptions.None;
            // Input ShowNameAndDescription gives view-side ShowNameAndDescription. The member
            // names match on both sides, while the numeric values may differ.
            if (coreElementConceptClassificationTreeOptions.HasFlag(ConceptClassificationTreeOptions.ShowNameAndDescription))
                elementConceptClassificationTreeOptions |= ConceptClassificationTreeViewOptions.ShowNameAndDescription;

            if (coreElementConceptClassificationTreeOptions.HasFlag(ConceptClassificationTreeOptions.ShowNameAndDescription))
                elementConceptClassificationTreeOptions |= ConceptClassificationTreeViewOptions.None;

            return elementConceptClassificationTreeOptions;
        }

        /// <summary>
        /// Checks three independent flags in turn. Because bitwise OR does not depend on order,
        /// reordering the checks does not change the result. For example, an input with
        /// ShowInheritedConceptPropertySources and AsListView set returns those two members and
        /// leaves ShowNestedContractPropertySources clear.
        /// </summary>
        public static ConceptPropertySourcesTreeOptions ToConceptPropertySourcesTreeOptions(
            ConceptPropertySourcesTreeViewOptions coreElementConceptPropertySourcesTreeOptions)
        {
            // An input with none of the three flags set returns None.
            var elementConceptPropertySourcesTreeOptions = ConceptPropertySourcesTreeOptions.None;
            // Translates the inherited-sources flag on its own, whether or not the other flags are
            // present.
            if (coreElementConceptPropertySourcesTreeOptions.HasFlag(ConceptPropertySourcesTreeViewOptions
                    .ShowInheritedConceptPropertySources))
                elementConceptPropertySourcesTreeOptions |=
                    ConceptPropertySourcesTreeOptions.ShowInheritedConceptPropertySources;

            // Translates the nested-sources flag independently of the other flags.
            if (coreElementConceptPropertySourcesTreeOptions.HasFlag(
                    ConceptPropertySourcesTreeViewOptions.ShowNestedContractPropertySources))
                elementConceptPropertySourcesTreeOptions |=
                    ConceptPropertySourcesTreeOptions.ShowNestedContractPropertySources;

            // AsListView is carried across under the same member name.
            if (coreElementConceptPropertySourcesTreeOptions.HasFlag(ConceptPropertySourcesTreeViewOptions.AsListView))
                elementConceptPropertySourcesTreeOptions |= ConceptPropertySourcesTreeOptions.AsListView;

            if (coreElementConceptPropertySourcesTreeOptions.HasFlag(ConceptPropertySourcesTreeViewOptions.None))
                elementConceptPropertySourcesTreeOptions |= ConceptPropertySourcesTreeOptions.None;

            // Any bits in the input outside the named flags are absent from the result.
            return elementConceptPropertySourcesTreeOptions;
        }

        /// <summary>
        /// Mirror of ToConceptPropertySourcesTreeOptions. It checks the same three flags, from the
        /// FullMdm type to the view type.
        /// </summary>
        public static ConceptPropertySourcesTreeViewOptions FromConceptPropertySourcesTreeOptions(
            ConceptPropertySourcesTreeOptions coreElementConceptPropertySourcesTreeOptions)
        {
            // The view-side result starts empty, so an input with no recognised flags maps to
            // None.
            var elementConceptPropertySourcesTreeOptions = ConceptPropertySourcesTreeViewOptions.None;
            // Each of the following checks sets the flag with the same name on the view side.
            if (coreElementConceptPropertySourcesTreeOptions.HasFlag(ConceptPropertySourcesTreeOptions
                    .ShowInheritedConceptPropertySources))
                elementConceptPropertySourcesTreeOptions |=
                    ConceptPropertySourcesTreeViewOptions.ShowInheritedConceptPropertySources;

            if (coreElementConceptPropertySourcesTreeOptions.HasFlag(
                    ConceptPropertySourcesTreeOptions.ShowNestedContractPropertySources))
                elementConceptPropertySourcesTreeOptions |=
                    ConceptPropertySourcesTreeViewOptions.ShowNestedContractPropertySources;

            if (coreElementConceptPropertySourcesTreeOptions.HasFlag(ConceptPropertySourcesTreeOptions.AsListView))
                elementConceptPropertySourcesTreeOptions |= ConceptPropertySourcesTreeViewOptions.AsListView;

            if (coreElementConceptPropertySourcesTreeOptions.HasFlag(ConceptPropertySourcesTreeOptions.None))
                elementConceptPropertySourcesTreeOptions |= ConceptPropertySourcesTreeViewOptions.None;

            // Returns the view-side flags collected above.
            return elementConceptPropertySourcesTreeOptions;
        }

        /// <summary>
        /// Maps the four value kinds by member name, not by numeric value, so the two enums may
        /// number their members differently without breaking the conversion.
        /// </summary>
        public static Enums.DoublePropertyMode ToDoublePropertyMode(CoreDoubleValueKind coreElementDoublePropertyMode)
        {
            // Each case returns at once, so no two cases can both apply.
            switch (coreElementDoublePropertyMode)
            {
                case CoreDoubleValueKind.Simple:
                    return Enums.DoublePropertyMode.Simple;
                case CoreDoubleValueKind.Range:
                    return Enums.DoublePropertyMode.Range;
                case CoreDoubleValueKind.Tolerance:
                    return Enums.DoublePropertyMode.Tolerance;
                case CoreDoubleValueKind.NumberInRange:
                    return Enums.DoublePropertyMode.NumberInRange;
                // Any value other than the four listed ones, such as an integer cast to the enum,
                // raises ArgumentOutOfRangeException with the parameter name and the offending
                // value. The null message leaves the framework's default text.
                default:
                    throw new ArgumentOutOfRangeException(nameof(coreElementDoublePropertyMode),
                        coreElementDoublePropertyMode, null);
            }
        }

        public static CoreDoubleValueKind FromDoublePropertyMode(Enums.DoublePropertyMode coreElementDoublePropertyMode)
        {
            switch (coreElementDoublePropertyMode)
            {
                case Enums.DoublePropertyMode.Simple:
                    return CoreDoubleValueKind.Simple;
                case Enums.DoublePropertyMode.Range:
                    return CoreDoubleValueKind.Range;
                case Enums.DoublePropertyMode.Tolerance:
                    return CoreDoubleValueKind.Tolerance;
                case Enums.DoublePropertyMode.NumberInRange:
                    return CoreDoubleValueKind.NumberInRange;
                // An unlisted mode value throws here and is never silently replaced with a
                // default.
                default:
                    throw new ArgumentOutOfRangeException(nameof(coreElementDoublePropertyMode),
                        coreElementDoublePropertyMode, null);
            }
        }

        /// <summary>
        /// Only AsListView is translated. The result starts at None and gains nothing else, so any
        /// other flag in the input does not appear in the output.
        /// </summary>
        public static ElementLinksTreeOptions ToElementLinksTreeOptions(
            CoreElementLinksTreeOptions coreElementElementLinksTreeOptions)
        {
            // An input without AsListView returns None.
            var elementElementLinksTreeOptions = ElementLinksTreeOptions.None;
            if (coreElementElementLinksTreeOptions.HasFlag(CoreElementLinksTreeOptions.AsListView))
                elementElementLinksTreeOptions |= ElementLinksTreeOptions.AsListView;

            if (coreElementElementLinksTreeOptions.HasFlag(CoreElementLinksTreeOptions.None))
                elementElementLinksTreeOptions |= ElementLinksTreeOptions.None;

            return elementElementLinksTreeOptions;
        }

        /// <summary>
        /// Reverse of ToElementLinksTreeOptions, again translating AsListView alone.
        /// </summary>
        public static CoreElementLinksTreeOptions FromElementLinksTreeOptions(
            ElementLinksTreeOptions coreElementElementLinksTreeOptions)
        {
            var elementElementLinksTreeOptions = CoreElementLinksTreeOptions.None;
            if (coreElementElementLinksTreeOptions.HasFlag(ElementLinksTreeOptions.AsListView))
                elementElementLinksTreeOptions |= CoreElementLinksTreeOptions.AsListView;

            if (coreElementElementLinksTreeOptions.HasFlag(ElementLinksTreeOptions.None))
                elementElementLinksTreeOptions |= CoreElementLinksTreeOptions.None;

            return elementElementLinksTreeOptions;
        }

        /// <summary>
        /// Handles exactly two record types. Event maps to Event and Error maps to Error.
        /// </summary>
        public static Enums.EventRecordType ToEventRecordType(CoreEventRecordTypes coreElementEventRecordType)
        {
            switch (coreElementEventRecordType)
            {
                case CoreEventRecordTypes.Event:
                    return Enums.EventRecordType.Event;
                case CoreEventRecordTypes.Error:
                    return Enums.EventRecordType.Error;
                // A record type not listed above throws ArgumentOutOfRangeException instead of
                // being mapped to Event or Error.
                default:
                    throw new ArgumentOutOfRangeException(nameof(coreElementEventRecordType),
                        coreElementEventRecordType, null);
            }
        }

        /// <summary>
        /// Inverse mapping for the two record types, with the same exception for any other value.
        /// </summary>
        public static CoreEventRecordTypes FromEventRecordType(Enums.EventRecordType coreElementEventRecordType)
        {
            switch (coreElementEventRecordType)
            {
                case Enums.EventRecordType.Event:
                    return CoreEventRecordTypes.Event;
                case Enums.EventRecordType.Error:
                    return CoreEventRecordTypes.Error;
                default:
                    throw new ArgumentOutOfRangeException(nameof(coreElementEventRecordType),
                        coreElementEventRecordType, null);
            }
        }

        /// <summary>
        /// ShowFavorites is the only flag translated, so an input with just ShowFavorites returns
        /// ShowFavorites and an input without it returns None.
        /// </summary>
        public static FavoritesTreeOptions ToFavoritesTreeOptions(FavoritesTreeViewOptions coreElementFavoritesTreeOptions)
        {
            // The result starts at None, so favorites options without ShowFavorites convert to an
            // empty set.
            var elementFavoritesTreeOptions = FavoritesTreeOptions.None;
            if (coreElementFavoritesTreeOptions.HasFlag(FavoritesTreeViewOptions.ShowFavorites))
                elementFavoritesTreeOptions |= FavoritesTreeOptions.ShowFavorites;

            if (coreElementFavoritesTreeOptions.HasFlag(FavoritesTreeViewOptions.ShowFavorites))
                elementFavoritesTreeOptions |= FavoritesTreeOptions.ShowFavorites;

            return elementFavoritesTreeOptions;
        }

        /// <summary>
        /// Reverse direction for favorites options, also looking only at ShowFavorites.
        /// </summary>
        public static FavoritesTreeViewOptions FromFavoritesTreeOptions(FavoritesTreeOptions coreElementFavoritesTreeOptions)
        {
            var elementFavoritesTreeOptions = FavoritesTreeViewOptions.None;
            if (coreElementFavoritesTreeOptions.HasFlag(FavoritesTreeOptions.ShowFavorites))
                elementFavoritesTreeOptions |= FavoritesTreeViewOptions.ShowFavorites;

            if (coreElementFavoritesTreeOptions.HasFlag(FavoritesTreeOptions.ShowFavorites))
                elementFavoritesTreeOptions |= FavoritesTreeViewOptions.ShowFavorites;

            return elementFavoritesTreeOptions;
        }

        /// <summary>
        /// Extension method on the view-side formula options. ShowFormulas is the only flag it
        /// translates, and anything else maps to None.
        /// </summary>
        public static FormulaTreeOptions ToFormulaTreeOptions(this FormulaTreeViewOptions coreElementFormulaTreeOptions)
        {
            // With ShowFormulas absent from the input, the value returned is None.
            var elementFormulaTreeOptions = FormulaTreeOptions.None;
            if (coreElementFormulaTreeOptions.HasFlag(FormulaTreeViewOptions.ShowFormulas))
                elementFormulaTreeOptions |= FormulaTreeOptions.ShowFormulas;

            if (coreElementFormulaTreeOptions.HasFlag(FormulaTreeViewOptions.ShowFormulas))
                elementFormulaTreeOptions |= FormulaTreeOptions.ShowFormulas;

            return elementFormulaTreeOptions;
        }

        /// <summary>
        /// Reverse of ToFormulaTreeOptions. It is a plain static method, not an extension.
        /// </summary>
        public static FormulaTreeViewOptions FromFormulaTreeOptions(FormulaTreeOptions coreElementFormulaTreeOptions)
        {
            var elementFormulaTreeOptions = FormulaTreeViewOptions.None;
            if (coreElementFormulaTreeOptions.HasFlag(FormulaTreeOptions.ShowFormulas))
                elementFormulaTreeOptions |= FormulaTreeViewOptions.ShowFormulas;

            if (coreElementFormulaTreeOptions.HasFlag(FormulaTreeOptions.ShowFormulas))
                elementFormulaTreeOptions |= FormulaTreeViewOptions.ShowFormulas;

            return elementFormulaTreeOptions;
        }

        /// <summary>
        /// Here the unqualified LinkedWithOptions is the scope-namespace alias from the top of the
        /// file, while Enums.LinkedWithOptions is the target type. Any maps to Any and All maps to
        /// All.
        /// </summary>
        public static Enums.LinkedWithOptions ToLinkedWithOptions(LinkedWithOptions coreElementLinkedWithOptions)
        {
            switch (coreElementLinkedWithOptions)
            {
                case LinkedWithOptions.Any:
                    return Enums.LinkedWithOptions.Any;
                case LinkedWithOptions.All:
                    return Enums.LinkedWithOptions.All;
                // A value other than Any or All throws, so an unrecognised filter mode is never
                // passed on.
                default:
                    throw new ArgumentOutOfRangeException(nameof(coreElementLinkedWithOptions),
                        coreElementLinkedWithOptions, null);
            }
        }

        /// <summary>
        /// Converts back to the scope-namespace LinkedWithOptions, using the same two cases.
        /// </summary>
        public static LinkedWithOptions FromLinkedWithOptions(Enums.LinkedWithOptions coreElementLinkedWithOptions)
        {
            switch (coreElementLinkedWithOptions)
            {
                case Enums.LinkedWithOptions.Any:
                    return LinkedWithOptions.Any;
                case Enums.LinkedWithOptions.All:
                    return LinkedWithOptions.All;
                default:
                    throw new ArgumentOutOfRangeException(nameof(coreElementLinkedWithOptions),
                        coreElementLinkedWithOptions, null);
            }
        }

        /// <summary>
        /// Converts a link definition's end multiplicity. None is one of the five handled cases, so
        /// it maps to None rather than reaching the exception.
        /// </summary>
        public static LinkEndMultiplicity ToLinkEndMultiplicity(
            LinkDefinitionEndMultiplicity coreElementLinkEndMultiplicity)
        {
            switch (coreElementLinkEndMultiplicity)
            {
                case LinkDefinitionEndMultiplicity.None:
                    return LinkEndMultiplicity.None;
                case LinkDefinitionEndMultiplicity.One:
                    return LinkEndMultiplicity.One;
                case LinkDefinitionEndMultiplicity.ZeroOrOne:
                    return LinkEndMultiplicity.ZeroOrOne;
                case LinkDefinitionEndMultiplicity.OneOrMany:
                    return LinkEndMultiplicity.OneOrMany;
                case LinkDefinitionEndMultiplicity.ZeroOrMany:
                    return LinkEndMultiplicity.ZeroOrMany;
                // Only values outside the five listed multiplicities, such as a cast integer,
                // reach this throw.
                default:
                    throw new ArgumentOutOfRangeException(nameof(coreElementLinkEndMultiplicity),
                        coreElementLinkEndMultiplicity, null);
            }
        }

        /// <summary>
        /// Inverse of ToLinkEndMultiplicity. Each of the five multiplicities maps back to the
        /// member with the same name.
        /// </summary>
        public static LinkDefinitionEndMultiplicity FromLinkEndMultiplicity(
            LinkEndMultiplicity coreElementLinkEndMultiplicity)
        {
            switch (coreElementLinkEndMultiplicity)
            {
                case LinkEndMultiplicity.None:
                    return LinkDefinitionEndMultiplicity.None;
                case LinkEndMultiplicity.One:
                    return LinkDefinitionEndMultiplicity.One;
                case LinkEndMultiplicity.ZeroOrOne:
                    return LinkDefinitionEndMultiplicity.ZeroOrOne;
                case LinkEndMultiplicity.OneOrMany:
                    return LinkDefinitionEndMultiplicity.OneOrMany;
                case LinkEndMultiplicity.ZeroOrMany:
                    return LinkDefinitionEndMultiplicity.ZeroOrMany;
                default:
                    throw new ArgumentOutOfRangeException(nameof(coreElementLinkEndMultiplicity),
                        coreElementLinkEndMultiplicity, null);
            }
        }

        /// <summary>
        /// Extension method translating three locate flags independently. For example, NoException
        /// together with BaseObject gives LocateOptions.NoException | LocateOptions.BaseObject, and
        /// NoCheckCompLib stays clear.
        /// </summary>
        public static LocateOptions ToLocateOptions(this LocateWrapperOptions coreElementLocateOptions)
        {
            // Starting from None means an input carrying none of the three flags returns None.
            var elementLocateOptions = LocateOptions.None;
            // Each flag is tested on its own, so any combination of the three flags is carried
            // across exactly.
            if (coreElementLocateOptions.HasFlag(LocateWrapperOptions.NoException))
                elementLocateOptions |= LocateOptions.NoException;

            if (coreElementLocateOptions.HasFlag(LocateWrapperOptions.BaseObject))
                elementLocateOptions |= LocateOptions.BaseObject;

            if (coreElementLocateOptions.HasFlag(LocateWrapperOptions.NoCheckCompLib))
                elementLocateOptions |= LocateOptions.NoCheckCompLib;

            // The returned set holds only the locate flags named in the three checks.
            return elementLocateOptions;
        }

        /// <summary>
        /// Reverse of ToLocateOptions for the same three flags. Unlike its counterpart it is not an
        /// extension method.
        /// </summary>
        public static LocateWrapperOptions FromLocateOptions(LocateOptions coreElementLocateOptions)
        {
            // The wrapper-side result starts at None and gains only the flags found below.
            var elementLocateOptions = LocateWrapperOptions.None;
            if (coreElementLocateOptions.HasFlag(LocateOptions.NoException))
                elementLocateOptions |= LocateWrapperOptions.NoException;

            if (coreElementLocateOptions.HasFlag(LocateOptions.BaseObject))
                elementLocateOptions |= LocateWrapperOptions.BaseObject;

            if (coreElementLocateOptions.HasFlag(LocateOptions.NoCheckCompLib))
                elementLocateOptions |= LocateWrapperOptions.NoCheckCompLib;

            return elementLocateOptions;
        }

        /// <summary>
        /// Extension method on the notifications enum. Notifications.MailAuthenticationMechanism is
        /// the source, and the unqualified name is the FullMdm alias. It handles three mechanisms.
        /// </summary>
        public static MailAuthenticationMechanism ToMailAuthenticationMechanism(
            this Notifications.MailAuthenticationMechanism coreElementMailAuthenticationMechanism)
        {
            switch (coreElementMailAuthenticationMechanism)
            {
                case Notifications.MailAuthenticationMechanism.NoAuthentication:
                    return MailAuthenticationMechanism.NoAuthentication;
                case Notifications.MailAuthenticationMechanism.PasswordWithoutProtected:
                    return MailAuthenticationMechanism.PasswordWithoutProtected;
                case Notifications.MailAuthenticationMechanism.PasswordWithSasl:
                    return MailAuthenticationMechanism.PasswordWithSasl;
                // A mechanism outside the three listed ones throws instead of falling back to
                // NoAuthentication.
                default:
                    throw new ArgumentOutOfRangeException(nameof(coreElementMailAuthenticationMechanism),
                        coreElementMailAuthenticationMechanism, null);
            }
        }

        /// <summary>
        /// Extension method in the opposite direction, returning the notifications enum for each of
        /// the three mechanisms.
        /// </summary>
        public static Notifications.MailAuthenticationMechanism FromMailAuthenticationMechanism(this MailAuthenticationMechanism coreElementMailAuthenticationMechanism)
        {
            switch (coreElementMailAuthenticationMechanism)
            {
                case MailAuthenticationMechanism.NoAuthentication:
                    return Notifications.MailAuthenticationMechanism.NoAuthentication;
                case MailAuthenticationMechanism.PasswordWithoutProtected:
                    return Notifications.MailAuthenticationMechanism.PasswordWithoutProtected;
                case MailAuthenticationMechanism.PasswordWithSasl:
                    return Notifications.MailAuthenticationMechanism.PasswordWithSasl;
                // Unlisted values throw, so a bad setting is reported rather than converted to
                // some mechanism.
                default:
                    throw new ArgumentOutOfRangeException(nameof(coreElementMailAuthenticationMechanism),
                        coreElementMailAuthenticationMechanism, null);
            }
        }

        /// <summary>
        /// Converts the notification body encoding, which has four handled values. None maps to
        /// None instead of throwing.
        /// </summary>
        public static MailBodyEncoding ToMailBodyEncoding(this Notifications.MailBodyEncoding coreElementMailBodyEncoding)
        {
            switch (coreElementMailBodyEncoding)
            {
                case Notifications.MailBodyEncoding.None:
                    return MailBodyEncoding.None;
                case Notifications.MailBodyEncoding.Windows1251:
                    return MailBodyEncoding.Windows1251;
                case Notifications.MailBodyEncoding.KOI8R:
                    return MailBodyEncoding.KOI8R;
                case Notifications.MailBodyEncoding.Utf8:
                    return MailBodyEncoding.Utf8;
                // Any encoding not listed here raises ArgumentOutOfRangeException with the
                // received value attached.
                default:
                    throw new ArgumentOutOfRangeException(nameof(coreElementMailBodyEncoding),
                        coreElementMailBodyEncoding, null);
            }
        }

        /// <summary>
        /// Extension method back to the notifications encoding. Each of the four members maps to
        /// the member with the same name.
        /// </summary>
        public static Notifications.MailBodyEncoding FromMailBodyEncoding(this MailBodyEncoding coreElementMailBodyEncoding)
        {
            switch (coreElementMailBodyEncoding)
            {
                case MailBodyEncoding.None:
                    return Notifications.MailBodyEncoding.None;
                case MailBodyEncoding.Windows1251:
                    return Notifications.MailBodyEncoding.Windows1251;
                case MailBodyEncoding.KOI8R:
                    return Notifications.MailBodyEncoding.KOI8R;
                case MailBodyEncoding.Utf8:
                    return Notifications.MailBodyEncoding.Utf8;
                // An unlisted encoding value throws here, matching the behaviour of
                // ToMailBodyEncoding.
                default:
                    throw new ArgumentOutOfRangeException(nameof(coreElementMailBodyEncoding),
                        coreElementMailBodyEncoding, null);
            }
        }
    }
}
