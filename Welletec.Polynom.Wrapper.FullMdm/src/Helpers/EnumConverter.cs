/*
 * Converts enum values between two parallel sets of types: the Core or Api aliased types imported
 * at the top and the wrapper types with the same member names. Single-choice enums go through a
 * switch that maps each named member to its same-named counterpart and throws
 * ArgumentOutOfRangeException for anything else. Flag enums start from None and OR in the matching
 * target flag for each source flag that HasFlag finds. These methods read no shared state and can
 * be called in any order. Some are extension methods (those taking `this`), while the rest must be
 * called as EnumConverter.Method(value).
 */
using System;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using ApiClassificationCopyingOptions = Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.ClassificationCopyingOptions;
using LinkDefinitionDirection = Welletec.Polynom.Wrapper.FullMdm.Enums.LinkDefinitionDirection;
using ApiApplicabilityKind = Welletec.Polynom.Wrapper.Properties.ApplicabilityKind;
using ApiApplicability = Welletec.Polynom.Wrapper.FullMdm.Enums.Applicability;
using ApiCanDoEnum = Welletec.Polynom.Wrapper.Storage.CanDoEnum;
using ApiCoreCanDoEnum = Welletec.Polynom.Wrapper.FullMdm.Enums.CanDoEnum;
using CoreLinkDefDirection = Welletec.Polynom.Wrapper.Properties.LinkDefDirection;
using CoreClassificationItemCopyingOptions = Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.ClassificationItemCopyingOptions;
using CoreClassificationTreeOptions = Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.TreeView.ClassificationTreeOptions;
using CoreLaneDefinitionType = Welletec.Polynom.Wrapper.Tickets.LaneDefinitionType;
using CoreLanePermissions = Welletec.Polynom.Wrapper.Tickets.LanePermissions;
using BusinessProcessItemDefinitionOptions = Welletec.Polynom.Wrapper.Tickets.BusinessProcessItemDefinitionOptions;

namespace Welletec.Polynom.Wrapper.FullMdm.Helpers
{
    /// <summary>
    /// Конвертер перечислений.
    /// </summary>
    public static partial class EnumConverter
    {
        /// <summary>
        /// Преобразует тип описания линии ядра в тип описания линии wrapper.
        /// </summary>
        /// <param name="laneDefinitionType">Тип описания линии.</param>
        public static LaneDefinitionType ToLaneDefinitionType(this CoreLaneDefinitionType laneDefinitionType)
        {
            // Each case maps a member to the wrapper member with the same name. Any value outside
            // the four listed members, such as an integer cast to the enum that matches none of
            // them, falls to default instead of being passed through silently.
            switch (laneDefinitionType)
            {
                case CoreLaneDefinitionType.None:
                    return LaneDefinitionType.None;
                case CoreLaneDefinitionType.Execution:
                    return  LaneDefinitionType.Execution;
                case CoreLaneDefinitionType.Approving:
                    return LaneDefinitionType.Approving;
                case CoreLaneDefinitionType.Other:
                    return LaneDefinitionType.Other;
                default:
                    // The exception carries the parameter name and the offending value. Passing
                    // null as the message lets the runtime supply its default out-of-range text.
                    throw new ArgumentOutOfRangeException(nameof(laneDefinitionType), laneDefinitionType, null);
            }
        }
        
        /// <summary>
        /// Преобразует тип прав в линии ядра в тип прав в линии wrapper.
        /// </summary>
        /// <param name="lanePermissions">Тип прав.</param>
        public static LanePermissions ToLanePermission(this CoreLanePermissions lanePermissions)
        {
            // The result is built up bit by bit rather than cast, so only the three flags tested
            // below can reach it. For example, input Deletion | EditingProperties gives wrapper
            // Deletion | EditingProperties, with EditingInitializationProperties left unset.
            LanePermissions result = LanePermissions.None;
            
            // HasFlag is true only when every bit of the tested member is also set in the input. A
            // member defined as zero would therefore test true for every input.
            if (lanePermissions.HasFlag(CoreLanePermissions.Deletion))
                result |= LanePermissions.Deletion;
            if (lanePermissions.HasFlag(CoreLanePermissions.EditingInitializationProperties))
                result |= LanePermissions.EditingInitializationProperties;
            if (lanePermissions.HasFlag(CoreLanePermissions.EditingProperties))
                result |= LanePermissions.EditingProperties;

            // Any input bits not covered by the three checks above are dropped here rather than
            // copied into the result.
            return result;
        }
        
        /// <summary>
        /// Преобразует тип описания линии wrapper в тип описания линии ядра.
        /// </summary>
        /// <param name="laneDefinitionType">Тип описания линии.</param>
        public static CoreLaneDefinitionType FromLaneDefinitionType(LaneDefinitionType laneDefinitionType)
        {
            // This is the reverse of ToLaneDefinitionType, with the same four members. It is
            // declared without `this`, so it is not an extension method and is called as
            // EnumConverter.FromLaneDefinitionType(value).
            switch (laneDefinitionType)
            {
                case LaneDefinitionType.None:
                    return CoreLaneDefinitionType.None;
                case LaneDefinitionType.Execution:
                    return  CoreLaneDefinitionType.Execution;
                case LaneDefinitionType.Approving:
                    return CoreLaneDefinitionType.Approving;
                case LaneDefinitionType.Other:
                    return CoreLaneDefinitionType.Other;
                default:
                    // This throws for values matching none of the four wrapper members, mirroring
                    // the core-to-wrapper direction.
                    throw new ArgumentOutOfRangeException(nameof(laneDefinitionType), laneDefinitionType, null);
            }
        }
        
        /// <summary>
        /// Преобразует тип прав в линии wrapper в тип прав в линии ядра.
        /// </summary>
        /// <param name="lanePermissions">Тип прав.</param>
        public static CoreLanePermissions FromLanePermission(LanePermissions lanePermissions)
        {
            // This mirrors ToLanePermission flag for flag but is not an extension method. Starting
            // from None means an input with none of the three flags returns None.
            var result = CoreLanePermissions.None;
            
            if (lanePermissions.HasFlag(LanePermissions.Deletion))
                result |= CoreLanePermissions.Deletion;
            if (lanePermissions.HasFlag(LanePermissions.EditingInitializationProperties))
                result |= CoreLanePermissions.EditingInitializationProperties;
            // The checks are independent ORs, so their order does not affect the result.
            if (lanePermissions.HasFlag(LanePermissions.EditingProperties))
                result |= CoreLanePermissions.EditingProperties;

            return result;
        }
        
        /// <summary>
        /// Преобразует тип опций элемента описания бизнес-процесса wrapper в тип опций элемента описания бизнес-процесса ядра.
        /// </summary>
        /// <param name="businessProcessItemDefinitionOptions">Тип опций элемента описания.</param>
        public static BusinessProcessItemDefinitionOptions FromBusinessProcessItemDefinitionOptions(Enums.BusinessProcessItemDefinitionOptions businessProcessItemDefinitionOptions)
        {
            // Watch the names: the unqualified BusinessProcessItemDefinitionOptions here is the
            // Tickets alias from the usings and is the return type. The Enums.-prefixed type is
            // the wrapper input. The three flags are copied one by one, so IsUserCommentNeeded |
            // SetDateOfStartOnExecute in gives the same two flags out.
            var result = BusinessProcessItemDefinitionOptions.None;
            
            if (businessProcessItemDefinitionOptions.HasFlag(Enums.BusinessProcessItemDefinitionOptions.IsUserCommentNeeded))
                result |= BusinessProcessItemDefinitionOptions.IsUserCommentNeeded;
            if (businessProcessItemDefinitionOptions.HasFlag(Enums.BusinessProcessItemDefinitionOptions.SetDateOfCompletionOnExecute))
                result |= BusinessProcessItemDefinitionOptions.SetDateOfCompletionOnExecute;
            if (businessProcessItemDefinitionOptions.HasFlag(Enums.BusinessProcessItemDefinitionOptions.SetDateOfStartOnExecute))
                result |= BusinessProcessItemDefinitionOptions.SetDateOfStartOnExecute;

            // Input bits outside the three tested members do not appear in the returned value.
            return result;
        }

        /// <summary>
        /// This extension on the core LinkDefDirection maps four same-named members. The using
        /// alias at the top binds LinkDefinitionDirection to the FullMdm.Enums type used as the
        /// return type here.
        /// </summary>
        public static LinkDefinitionDirection ToLinkDefinitionDirection(this CoreLinkDefDirection direction)
        {
            switch (direction)
            {
                case CoreLinkDefDirection.None:
                    return LinkDefinitionDirection.None;
                case CoreLinkDefDirection.Equal:
                    return LinkDefinitionDirection.Equal;
                case CoreLinkDefDirection.Forward:
                    return LinkDefinitionDirection.Forward;
                case CoreLinkDefDirection.Backward:
                    return LinkDefinitionDirection.Backward;
                default:
                    // This is reached for any direction value other than None, Equal, Forward or
                    // Backward.
                    throw new ArgumentOutOfRangeException(nameof(direction), direction, null);
            }
        }

        /// <summary>
        /// This is the reverse extension, called on a wrapper LinkDefinitionDirection, and maps the
        /// same four members back to the core type.
        /// </summary>
        public static CoreLinkDefDirection FromLinkDefinitionDirection(this LinkDefinitionDirection direction)
        {
            switch (direction)
            {
                case LinkDefinitionDirection.None:
                    return CoreLinkDefDirection.None;
                case LinkDefinitionDirection.Equal:
                    return CoreLinkDefDirection.Equal;
                case LinkDefinitionDirection.Forward:
                    return CoreLinkDefDirection.Forward;
                case LinkDefinitionDirection.Backward:
                    return CoreLinkDefDirection.Backward;
                default:
                    // This throws with the parameter name and value, just as the core-to-wrapper
                    // direction does.
                    throw new ArgumentOutOfRangeException(nameof(direction), direction, null);
            }
        }

        /// <summary>
        /// Преобразует тип ApplicabilityKind в тип Applicability.
        /// </summary>
        /// <param name="coreElementApplicability">Тип ApplicabilityKind.</param>
        public static ApiApplicability ToApplicability(this ApiApplicabilityKind coreElementApplicability)
        {
            // Despite its Api prefix, ApiApplicabilityKind is the Properties type, while
            // ApiApplicability is the FullMdm.Enums type. There is no None case, so only
            // Forbidden, PartiallyAllowed and Allowed convert, and everything else throws.
            switch (coreElementApplicability)
            {
                case ApiApplicabilityKind.Forbidden:
                    return ApiApplicability.Forbidden;
                case ApiApplicabilityKind.PartiallyAllowed:
                    return ApiApplicability.PartiallyAllowed;
                case ApiApplicabilityKind.Allowed:
                    return ApiApplicability.Allowed;
                default:
                    // This is also reached for the enum's default value if zero is not one of the
                    // three named members.
                    throw new ArgumentOutOfRangeException(nameof(coreElementApplicability), coreElementApplicability, null);
            }
        }
        
        /// <summary>
        /// Преобразует тип Applicability в тип ApplicabilityKind.
        /// </summary>
        /// <param name="coreElementApplicability">Тип Applicability.</param>
        public static ApiApplicabilityKind FromApplicability(this ApiApplicability coreElementApplicability)
        {
            // This is the inverse extension, called on the FullMdm.Enums applicability. It maps
            // the same three members back to the Properties kind.
            switch (coreElementApplicability)
            {
                case ApiApplicability.Forbidden:
                    return ApiApplicabilityKind.Forbidden;
                case ApiApplicability.PartiallyAllowed:
                    return ApiApplicabilityKind.PartiallyAllowed;
                case ApiApplicability.Allowed:
                    return ApiApplicabilityKind.Allowed;
                default:
                    // This throws for any value outside Forbidden, PartiallyAllowed and Allowed.
                    throw new ArgumentOutOfRangeException(nameof(coreElementApplicability), coreElementApplicability, null);
            }
        }
        
        /// <summary>
        /// Преобразует тип CanDoEnum в тип CoreCanDoEnum.
        /// </summary>
        /// <param name="coreElementCanDoEnum">Тип CoreCanDoEnum.</param>
        public static ApiCoreCanDoEnum ToCanDoEnum(this ApiCanDoEnum coreElementCanDoEnum)
        {
            // ApiCanDoEnum is the Storage type and ApiCoreCanDoEnum the FullMdm.Enums type. This
            // extension converts Storage to FullMdm.Enums across the three members Yes, No and
            // AskUser.
            switch (coreElementCanDoEnum)
            {
                case ApiCanDoEnum.Yes:
                    return ApiCoreCanDoEnum.Yes;
                case ApiCanDoEnum.No:
                    return ApiCoreCanDoEnum.No;
                case ApiCanDoEnum.AskUser:
                    return ApiCoreCanDoEnum.AskUser;
                default:
                    // Any other value, including unnamed integers cast to the enum, raises
                    // ArgumentOutOfRangeException.
                    throw new ArgumentOutOfRangeException(nameof(coreElementCanDoEnum), coreElementCanDoEnum, null);
            }
        }
        
        /// <summary>
        /// Преобразует тип CoreCanDoEnum в тип CanDoEnum.
        /// </summary>
        /// <param name="coreElementCanDoEnum">Тип CanDoEnum.</param>
        public static ApiCanDoEnum FromCanDoEnum(this ApiCoreCanDoEnum coreElementCanDoEnum)
        {
            // This is the opposite extension, converting FullMdm.Enums values back to the Storage
            // CanDoEnum by member name.
            switch (coreElementCanDoEnum)
            {
                case ApiCoreCanDoEnum.Yes:
                    return ApiCanDoEnum.Yes;
                case ApiCoreCanDoEnum.No:
                    return ApiCanDoEnum.No;
                case  ApiCoreCanDoEnum.AskUser:
                    return ApiCanDoEnum.AskUser;
                default:
                    // The default branch rejects anything outside Yes, No and AskUser.
                    throw new ArgumentOutOfRangeException(nameof(coreElementCanDoEnum), coreElementCanDoEnum, null);
            }
        }
        
        /// <summary>
        /// Преобразует тип ClassificationCopyingOptions в тип ClassificationCopyingOptions.
        /// </summary>
        /// <param name="coreElementClassificationCopyingOptions">Тип ClassificationCopyingOptions.</param>
        public static ClassificationCopyingOptions ToClassificationCopyingOptions(ApiClassificationCopyingOptions coreElementClassificationCopyingOptions)
        {
            // The input is the Common.Extensions catalogization type (the Api alias), and the
            // output is the unqualified ClassificationCopyingOptions. This is not an extension
            // method. Nine flags are copied individually; for example, Elements | ClassId in gives
            // Elements | ClassId out.
            var result = ClassificationCopyingOptions.None;
            
            if (coreElementClassificationCopyingOptions.HasFlag(ApiClassificationCopyingOptions.Elements))
                result |= ClassificationCopyingOptions.Elements;
            if (coreElementClassificationCopyingOptions.HasFlag(ApiClassificationCopyingOptions.Documents))
                result |= ClassificationCopyingOptions.Documents;
            if (coreElementClassificationCopyingOptions.HasFlag(ApiClassificationCopyingOptions.Structure))
                result |= ClassificationCopyingOptions.Structure;
            if (coreElementClassificationCopyingOptions.HasFlag(ApiClassificationCopyingOptions.AppointedConcepts))
                result |= ClassificationCopyingOptions.AppointedConcepts;
            // GroupDocuments is tested separately from Documents above. Each check only adds the
            // flag it names to the result.
            if (coreElementClassificationCopyingOptions.HasFlag(ApiClassificationCopyingOptions.GroupDocuments))
                result |= ClassificationCopyingOptions.GroupDocuments;
            if (coreElementClassificationCopyingOptions.HasFlag(ApiClassificationCopyingOptions.OwnProperties))
                result |= ClassificationCopyingOptions.OwnProperties;
            if (coreElementClassificationCopyingOptions.HasFlag(ApiClassificationCopyingOptions.DocumentCatalog))
                result |= ClassificationCopyingOptions.DocumentCatalog;
            if (coreElementClassificationCopyingOptions.HasFlag(ApiClassificationCopyingOptions.ViewpointCatalog))
                result |= ClassificationCopyingOptions.ViewpointCatalog;
            if (coreElementClassificationCopyingOptions.HasFlag(ApiClassificationCopyingOptions.ClassId))
                result |= ClassificationCopyingOptions.ClassId;

            // Input bits not matched by any of the nine checks are dropped.
            return result;
        }
        
        /// <summary>
        /// Преобразует тип CoreClassificationCopyingOptions в тип ClassificationCopyingOptions.
        /// </summary>
        /// <param name="coreElementClassificationCopyingOptions">Тип CoreClassificationCopyingOptions.</param>
        public static ApiClassificationCopyingOptions FromClassificationCopyingOptions(this ClassificationCopyingOptions coreElementClassificationCopyingOptions)
        {
            // This is the reverse of ToClassificationCopyingOptions as an extension on the
            // unqualified type. It tests the same nine flags in the same order and ORs in the Api
            // counterparts.
            var result = ApiClassificationCopyingOptions.None;

            if (coreElementClassificationCopyingOptions.HasFlag(ClassificationCopyingOptions.Elements))
                result |= ApiClassificationCopyingOptions.Elements;
            if (coreElementClassificationCopyingOptions.HasFlag(ClassificationCopyingOptions.Documents))
                result |= ApiClassificationCopyingOptions.Documents;
            if (coreElementClassificationCopyingOptions.HasFlag(ClassificationCopyingOptions.Structure))
                result |= ApiClassificationCopyingOptions.Structure;
            if (coreElementClassificationCopyingOptions.HasFlag(ClassificationCopyingOptions.AppointedConcepts))
                result |= ApiClassificationCopyingOptions.AppointedConcepts;
            if (coreElementClassificationCopyingOptions.HasFlag(ClassificationCopyingOptions.GroupDocuments))
                result |= ApiClassificationCopyingOptions.GroupDocuments;
            if (coreElementClassificationCopyingOptions.HasFlag(ClassificationCopyingOptions.OwnProperties))
                result |= ApiClassificationCopyingOptions.OwnProperties;
            if (coreElementClassificationCopyingOptions.HasFlag(ClassificationCopyingOptions.DocumentCatalog))
                result |= ApiClassificationCopyingOptions.DocumentCatalog;
            if (coreElementClassificationCopyingOptions.HasFlag(ClassificationCopyingOptions.ViewpointCatalog))
                result |= ApiClassificationCopyingOptions.ViewpointCatalog;
            if (coreElementClassificationCopyingOptions.HasFlag(ClassificationCopyingOptions.ClassId))
                result |= ApiClassificationCopyingOptions.ClassId;

            // If the input has none of the nine flags, the result stays
            // ApiClassificationCopyingOptions.None.
            return result;
        }
        
        /// <summary>
        /// Преобразует тип CoreClassificationItemCopyingOptions в тип ClassificationItemCopyingOptions.
        /// </summary>
        /// <param name="coreElementClassificationItemCopyingOptions">Тип CoreClassificationItemCopyingOptions.</param>
        public static ClassificationItemCopyingOptions ToClassificationItemCopyingOptions(CoreClassificationItemCopyingOptions coreElementClassificationItemCopyingOptions)
        {
            // Ten flags are mapped from the Properties StandardReferences type to the unqualified
            // ClassificationItemCopyingOptions. For example, Links | Files | UniqueName in gives
            // Links | Files | UniqueName out, and every other tested flag stays clear.
            var result = ClassificationItemCopyingOptions.None;
            
            if (coreElementClassificationItemCopyingOptions.HasFlag(CoreClassificationItemCopyingOptions.RealizedContracts))
                result |= ClassificationItemCopyingOptions.RealizedContracts;
            if (coreElementClassificationItemCopyingOptions.HasFlag(CoreClassificationItemCopyingOptions.PropertyValues))
                result |= ClassificationItemCopyingOptions.PropertyValues;
            if (coreElementClassificationItemCopyingOptions.HasFlag(CoreClassificationItemCopyingOptions.Documents))
                result |= ClassificationItemCopyingOptions.Documents;
            if (coreElementClassificationItemCopyingOptions.HasFlag(CoreClassificationItemCopyingOptions.Links))
                result |= ClassificationItemCopyingOptions.Links;
            if (coreElementClassificationItemCopyingOptions.HasFlag(CoreClassificationItemCopyingOptions.Files))
                result |= ClassificationItemCopyingOptions.Files;
            if (coreElementClassificationItemCopyingOptions.HasFlag(CoreClassificationItemCopyingOptions.ViewpointElements))
                result |= ClassificationItemCopyingOptions.ViewpointElements;
            // ElementViewpoints and ElementViewpointsAsCopies are tested on separate lines, each
            // adding only its own flag.
            if (coreElementClassificationItemCopyingOptions.HasFlag(CoreClassificationItemCopyingOptions.ElementViewpoints))
                result |= ClassificationItemCopyingOptions.ElementViewpoints;
            if (coreElementClassificationItemCopyingOptions.HasFlag(CoreClassificationItemCopyingOptions.UniqueName))
                result |= ClassificationItemCopyingOptions.UniqueName;
            if (coreElementClassificationItemCopyingOptions.HasFlag(CoreClassificationItemCopyingOptions.RestrictedLists))
                result |= ClassificationItemCopyingOptions.RestrictedLists;
            if (coreElementClassificationItemCopyingOptions.HasFlag(CoreClassificationItemCopyingOptions.ElementViewpointsAsCopies))
                result |= ClassificationItemCopyingOptions.ElementViewpointsAsCopies;

            // Only flags named in the ten checks survive the conversion.
            return result;
        }
        
        /// <summary>
        /// Преобразует тип ClassificationItemCopyingOptions в тип CoreClassificationItemCopyingOptions.
        /// </summary>
        /// <param name="coreElementClassificationItemCopyingOptions">Тип ClassificationItemCopyingOptions.</param>
        public static CoreClassificationItemCopyingOptions FromClassificationItemCopyingOptions(ClassificationItemCopyingOptions coreElementClassificationItemCopyingOptions)
        {
            // This is the wrapper-to-core counterpart of the method above. It is not an extension
            // method and checks the same ten flags to rebuild the core value from None.
            var  result = CoreClassificationItemCopyingOptions.None;
            
            if (coreElementClassificationItemCopyingOptions.HasFlag(ClassificationItemCopyingOptions.RealizedContracts))
                result |= CoreClassificationItemCopyingOptions.RealizedContracts;
            if (coreElementClassificationItemCopyingOptions.HasFlag(ClassificationItemCopyingOptions.PropertyValues))
                result |= CoreClassificationItemCopyingOptions.PropertyValues;
            if (coreElementClassificationItemCopyingOptions.HasFlag(ClassificationItemCopyingOptions.Documents))
                result |= CoreClassificationItemCopyingOptions.Documents;
            if (coreElementClassificationItemCopyingOptions.HasFlag(ClassificationItemCopyingOptions.Links))
                result |= CoreClassificationItemCopyingOptions.Links;
            if (coreElementClassificationItemCopyingOptions.HasFlag(ClassificationItemCopyingOptions.Files))
                result |= CoreClassificationItemCopyingOptions.Files;
            if (coreElementClassificationItemCopyingOptions.HasFlag(ClassificationItemCopyingOptions.ViewpointElements))
                result |= CoreClassificationItemCopyingOptions.ViewpointElements;
            if (coreElementClassificationItemCopyingOptions.HasFlag(ClassificationItemCopyingOptions.ElementViewpoints))
                result |= CoreClassificationItemCopyingOptions.ElementViewpoints;
            if (coreElementClassificationItemCopyingOptions.HasFlag(ClassificationItemCopyingOptions.UniqueName))
                result |= CoreClassificationItemCopyingOptions.UniqueName;
            if (coreElementClassificationItemCopyingOptions.HasFlag(ClassificationItemCopyingOptions.RestrictedLists))
                result |= CoreClassificationItemCopyingOptions.RestrictedLists;
            // Keep this list in step with ToClassificationItemCopyingOptions. A flag added to only
            // one of the two methods would be lost in that direction.
            if (coreElementClassificationItemCopyingOptions.HasFlag(ClassificationItemCopyingOptions.ElementViewpointsAsCopies))
                result |= CoreClassificationItemCopyingOptions.ElementViewpointsAsCopies;

            // An input with none of the ten flags returns
            // CoreClassificationItemCopyingOptions.None.
            return result;
        }
        
        /// <summary>
        /// Преобразует тип ClassificationTreeOptions ядра в тип ClassificationTreeOptions wrapper.
        /// </summary>
        /// <param name="coreOptions">Тип ClassificationTreeOptions ядра.</param>
        public static Enums.ClassificationTreeOptions ToClassificationTreeOptions(CoreClassificationTreeOptions coreOptions)
        {
            // This converts the core TreeView options to the Enums.-qualified wrapper type across
            // eight Show flags. Pairs such as ShowDocumentCatalog and ShowOnlyDocumentCatalog are
            // copied as independent bits, with no check on which combinations make sense together.
            Enums.ClassificationTreeOptions result = Enums.ClassificationTreeOptions.None;

            if (coreOptions.HasFlag(CoreClassificationTreeOptions.ShowElements))
                result |= Enums.ClassificationTreeOptions.ShowElements;
            if (coreOptions.HasFlag(CoreClassificationTreeOptions.ShowOnlyEntries))
                result |= Enums.ClassificationTreeOptions.ShowOnlyEntries;
            if (coreOptions.HasFlag(CoreClassificationTreeOptions.ShowDocumentCatalog))
                result |= Enums.ClassificationTreeOptions.ShowDocumentCatalog;
            // ShowOnlyDocumentCatalog is added only when the input carries it; ShowDocumentCatalog
            // being set above does not imply it.
            if (coreOptions.HasFlag(CoreClassificationTreeOptions.ShowOnlyDocumentCatalog))
                result |= Enums.ClassificationTreeOptions.ShowOnlyDocumentCatalog;
            if (coreOptions.HasFlag(CoreClassificationTreeOptions.ShowDocuments))
                result |= Enums.ClassificationTreeOptions.ShowDocuments;
            if (coreOptions.HasFlag(CoreClassificationTreeOptions.ShowFiles))
                result |= Enums.ClassificationTreeOptions.ShowFiles;
            if (coreOptions.HasFlag(CoreClassificationTreeOptions.ShowViewpointCatalog))
                result |= Enums.ClassificationTreeOptions.ShowViewpointCatalog;
            if (coreOptions.HasFlag(CoreClassificationTreeOptions.ShowViewpoints))
                result |= Enums.ClassificationTreeOptions.ShowViewpoints;

            // For example, ShowElements | ShowFiles in yields ShowElements | ShowFiles out. Bits
            // outside the eight tested flags are dropped.
            return result;
        }
    }
}
