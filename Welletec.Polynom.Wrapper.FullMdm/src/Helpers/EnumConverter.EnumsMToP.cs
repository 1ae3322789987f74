/*
 * Translates values between enum types of the core layer (mail, notification, ownership,
 * property-definition and core entity storage enums) and the matching FullMdm enums, with one pair
 * of methods per enum covering both directions. Single-value enums go through a switch that maps
 * member to member by name and throws ArgumentOutOfRangeException for anything without a case.
 * Flag enums are rebuilt bit by bit: the result starts at None and each flag that HasFlag finds in
 * the input is OR-ed into the output. Most methods are extension methods on the source enum, so
 * callers write value.ToOrderType() or value.FromOrderType(). No state is shared and no call order
 * is needed; each method depends only on its argument.
 */
using System;

using Welletec.Polynom.Wrapper.FullMdm.Enums;

using CoreElementMailSecureSocketOptions = Welletec.Polynom.Wrapper.Notifications.MailSecureSocketOptions;
using CoreElementNotificationTypes = Welletec.Polynom.Wrapper.Notifications.NotificationTypes;
using CoreElementOrderType = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.OrderType;
using CoreElementPropDefClassificationTreeOptions = Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.TreeView.PropDefClassificationTreeOptions;
using CoreElementPropertyCollectionOptions = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties.OwnerPropertiesOptions;

namespace Welletec.Polynom.Wrapper.FullMdm.Helpers
{
    /// <summary>
    /// Класс-конвертер
    /// </summary>
    public static partial class EnumConverter
    {

        #region CoreElementMailSecureSocketOptions

        /// <summary>
        /// Приводит перечисление из слоя ядра к перечислению ФуллМДМ
        /// </summary>
        /// <param name="coreElementMailSecureSocketOptions">Перечисление из слоя ядра</param>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public static MailSecureSocketOptions ToMailSecureSocketOptions(this CoreElementMailSecureSocketOptions coreElementMailSecureSocketOptions)
        {
            // Matching is by member name, not by numeric value, so the two enums may number their
            // members differently. For example, a core StartTls becomes the FullMdm StartTls
            // whatever integer each enum assigns to it, and a plain cast between the two types
            // would not give that guarantee.
            switch (coreElementMailSecureSocketOptions)
            {
                case CoreElementMailSecureSocketOptions.None:
                    return MailSecureSocketOptions.None;
                case CoreElementMailSecureSocketOptions.Auto:
                    return MailSecureSocketOptions.Auto;
                case CoreElementMailSecureSocketOptions.SslOnConnect:
                    return MailSecureSocketOptions.SslOnConnect;
                case CoreElementMailSecureSocketOptions.StartTls:
                    return MailSecureSocketOptions.StartTls;
                case CoreElementMailSecureSocketOptions.StartTlsWhenAvailable:
                    return MailSecureSocketOptions.StartTlsWhenAvailable;
                default:
                    // Reached for any value not named above, such as an integer cast to the enum
                    // or a core member that has no case here. The exception carries the parameter
                    // name and the offending value, and the null message lets the framework supply
                    // its default text.
                    throw new ArgumentOutOfRangeException(nameof(coreElementMailSecureSocketOptions), coreElementMailSecureSocketOptions, null);
            }
        }

        /// <summary>
        /// Приводит перечисление из слоя ФуллМДМ к перечислению ядра
        /// </summary>
        /// <param name="coreElementMailSecureSocketOptions">Перечисление из слоя ФуллМДМ</param>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public static CoreElementMailSecureSocketOptions FromMailSecureSocketOptions(this MailSecureSocketOptions coreElementMailSecureSocketOptions)
        {
            // Inverse of ToMailSecureSocketOptions. For each of the five named members, converting
            // to FullMdm and back returns the starting value, so the two switches must gain
            // matching cases together when either enum changes.
            switch (coreElementMailSecureSocketOptions)
            {
                case MailSecureSocketOptions.None:
                    return CoreElementMailSecureSocketOptions.None;
                case MailSecureSocketOptions.Auto:
                    return CoreElementMailSecureSocketOptions.Auto;
                case MailSecureSocketOptions.SslOnConnect:
                    return CoreElementMailSecureSocketOptions.SslOnConnect;
                case MailSecureSocketOptions.StartTls:
                    return CoreElementMailSecureSocketOptions.StartTls;
                case MailSecureSocketOptions.StartTlsWhenAvailable:
                    return CoreElementMailSecureSocketOptions.StartTlsWhenAvailable;
                default:
                    // Same failure rule as the forward direction: an unnamed FullMdm value throws
                    // rather than being passed through to the core layer.
                    throw new ArgumentOutOfRangeException(nameof(coreElementMailSecureSocketOptions), coreElementMailSecureSocketOptions, null);
            }
        }

        #endregion


        #region CoreElementNotificationTypes

        /// <summary>
        /// Приводит перечисление из слоя ядра к перечислению ФуллМДМ
        /// </summary>
        /// <param name="coreElementNotificationTypes">Перечисление из слоя ядра</param>
        public static NotificationTypes ToNotificationTypes(this CoreElementNotificationTypes coreElementNotificationTypes)
        {
            // Starts from None and adds only the flags it finds. An input with neither Email nor
            // Toast set converts to None, and any other bits in the input are dropped without
            // error, unlike the switch-based converters, which throw.
            NotificationTypes result = NotificationTypes.None;

            // HasFlag is true only when every bit of its argument is set in the value. For the
            // combined input Email | Toast both checks pass, and the trace is: result is None,
            // then Email, then Email | Toast.
            if (coreElementNotificationTypes.HasFlag(CoreElementNotificationTypes.Email))
            {
                result |= NotificationTypes.Email;
            }

            // Tested independently of the Email check, so the order of the two checks does not
            // affect the result and both can fire for one input.
            if (coreElementNotificationTypes.HasFlag(CoreElementNotificationTypes.Toast))
            {
                result |= NotificationTypes.Toast;
            }

            // The returned value holds at most the two flags this method tests, whatever else the
            // input carried.
            return result;
        }

        /// <summary>
        /// Приводит перечисление из слоя ФуллМДМ к перечислению ядра
        /// </summary>
        /// <param name="coreElementNotificationTypes">Перечисление из слоя ФуллМДМ</param>
        public static CoreElementNotificationTypes FromNotificationTypes(this NotificationTypes coreElementNotificationTypes)
        {
            // Mirror of ToNotificationTypes in the opposite direction. With Toast alone as input,
            // the Email check fails and the Toast check adds the core Toast, so the result is
            // Toast.
            CoreElementNotificationTypes result = CoreElementNotificationTypes.None;

            if (coreElementNotificationTypes.HasFlag(NotificationTypes.Email))
            {
                result |= CoreElementNotificationTypes.Email;
            }

            // Like the forward method, this can add Toast on top of Email, so both flags survive a
            // round trip through the two converters.
            if (coreElementNotificationTypes.HasFlag(NotificationTypes.Toast))
            {
                result |= CoreElementNotificationTypes.Toast;
            }

            return result;
        }

        #endregion


        #region CoreEntityObjectStorageType

        /// <summary>
        /// Приводит перечисление из слоя ядра к перечислению ФуллМДМ
        /// </summary>
        /// <param name="coreElementObjectStorageType">Перечисление из слоя ядра</param>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public static ObjectStorageType ToObjectStorageType(this Engine.Core.Entity.CoreObjectStorageType coreElementObjectStorageType)
        {
            // The four storage kinds map one to one by name. There is no None case, so a
            // default-initialised variable converts only if the core enum's zero value is one of
            // these four members; otherwise it lands in the default branch and throws.
            switch (coreElementObjectStorageType)
            {
                case Engine.Core.Entity.CoreObjectStorageType.Persistent:
                    return ObjectStorageType.Persistent;
                case Engine.Core.Entity.CoreObjectStorageType.Transient:
                    return ObjectStorageType.Transient;
                case Engine.Core.Entity.CoreObjectStorageType.Permanent:
                    return ObjectStorageType.Permanent;
                case Engine.Core.Entity.CoreObjectStorageType.Package:
                    return ObjectStorageType.Package;
                default:
                    // Throws for any core storage value outside the four named members instead of
                    // guessing a FullMdm kind.
                    throw new ArgumentOutOfRangeException(nameof(coreElementObjectStorageType), coreElementObjectStorageType, null);
            }
        }

        /// <summary>
        /// Приводит перечисление из слоя ФуллМДМ к перечислению ядра
        /// </summary>
        /// <param name="coreElementObjectStorageType">Перечисление из слоя ФуллМДМ</param>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public static Engine.Core.Entity.CoreObjectStorageType FromObjectStorageType(this ObjectStorageType coreElementObjectStorageType)
        {
            // Inverse of ToObjectStorageType. Persistent, Transient, Permanent and Package each
            // round-trip to themselves.
            switch (coreElementObjectStorageType)
            {
                case ObjectStorageType.Persistent:
                    return Engine.Core.Entity.CoreObjectStorageType.Persistent;
                case ObjectStorageType.Transient:
                    return Engine.Core.Entity.CoreObjectStorageType.Transient;
                case ObjectStorageType.Permanent:
                    return Engine.Core.Entity.CoreObjectStorageType.Permanent;
                case ObjectStorageType.Package:
                    return Engine.Core.Entity.CoreObjectStorageType.Package;
                default:
                    // An unnamed FullMdm storage value throws here, so it never reaches the core
                    // layer as an unchecked integer.
                    throw new ArgumentOutOfRangeException(nameof(coreElementObjectStorageType), coreElementObjectStorageType, null);
            }
        }

        #endregion


        #region CoreElementOrderType

        /// <summary>
        /// Приводит перечисление из слоя ядра к перечислению ФуллМДМ
        /// </summary>
        /// <param name="coreElementOrderType">Перечисление из слоя ядра</param>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public static OrderType ToOrderType(this CoreElementOrderType coreElementOrderType)
        {
            // Maps the three sort directions by name. None is a real case here, so "no ordering"
            // passes through unchanged instead of throwing.
            switch (coreElementOrderType)
            {
                case CoreElementOrderType.None:
                    return OrderType.None;
                case CoreElementOrderType.Asc:
                    return OrderType.Asc;
                case CoreElementOrderType.Desc:
                    return OrderType.Desc;
                default:
                    // Only values outside None, Asc and Desc reach this branch, for example an
                    // integer cast to the enum.
                    throw new ArgumentOutOfRangeException(nameof(coreElementOrderType), coreElementOrderType, null);
            }
        }

        /// <summary>
        /// Приводит перечисление из слоя ФуллМДМ к перечислению ядра
        /// </summary>
        /// <param name="coreElementOrderType">Перечисление из слоя ФуллМДМ</param>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public static CoreElementOrderType FromOrderType(this OrderType coreElementOrderType)
        {
            // Inverse of ToOrderType. Asc becomes the core Asc and Desc the core Desc, so a sort
            // direction chosen in FullMdm keeps its meaning in the core ownership table.
            switch (coreElementOrderType)
            {
                case OrderType.None:
                    return CoreElementOrderType.None;
                case OrderType.Asc:
                    return CoreElementOrderType.Asc;
                case OrderType.Desc:
                    return CoreElementOrderType.Desc;
                default:
                    // Throws with the FullMdm value attached, so the caller can see which
                    // direction had no core counterpart.
                    throw new ArgumentOutOfRangeException(nameof(coreElementOrderType), coreElementOrderType, null);
            }
        }

        #endregion


        #region CoreElementPropDefClassificationTreeOptions

        /// <summary>
        /// Приводит перечисление из слоя ядра к перечислению ФуллМДМ
        /// </summary>
        /// <param name="coreElementPropDefClassificationTreeOptions">Перечисление из слоя ядра</param>
        public static PropDefClassificationTreeOptions ToPropDefClassificationTreeOptions(CoreElementPropDefClassificationTreeOptions coreElementPropDefClassificationTreeOptions)
        {
            // Takes the core value as a plain parameter rather than as an extension receiver, so
            // it is called as EnumConverter.ToPropDefClassificationTreeOptions(value). The result
            // starts at None and gains ShowTablePropertyDefinitionColumns only when the input has
            // it.
            PropDefClassificationTreeOptions result = PropDefClassificationTreeOptions.None;

            // This is the only option tested, so an input carrying
            // ShowTablePropertyDefinitionColumns yields a result that contains that flag, and any
            // other bits in the input do not cross over.
            if (coreElementPropDefClassificationTreeOptions.HasFlag(CoreElementPropDefClassificationTreeOptions.ShowTablePropertyDefinitionColumns))
            {
                result |= PropDefClassificationTreeOptions.ShowTablePropertyDefinitionColumns;
            }

            if (coreElementPropDefClassificationTreeOptions.HasFlag(CoreElementPropDefClassificationTreeOptions.None))
            {
                result |= PropDefClassificationTreeOptions.None;
            }

            return result;
        }

        /// <summary>
        /// Приводит перечисление из слоя ФуллМДМ к перечислению ядра
        /// </summary>
        /// <param name="coreElementPropDefClassificationTreeOptions">Перечисление из слоя ФуллМДМ</param>
        public static CoreElementPropDefClassificationTreeOptions FromPropDefClassificationTreeOptions(PropDefClassificationTreeOptions coreElementPropDefClassificationTreeOptions)
        {
            // Reverse of ToPropDefClassificationTreeOptions, and also a plain static method. It is
            // called as EnumConverter.FromPropDefClassificationTreeOptions(value).
            CoreElementPropDefClassificationTreeOptions result = CoreElementPropDefClassificationTreeOptions.None;

            // The FullMdm ShowTablePropertyDefinitionColumns maps to the core flag of the same
            // name, so the column option survives a round trip through both converters.
            if (coreElementPropDefClassificationTreeOptions.HasFlag(PropDefClassificationTreeOptions.ShowTablePropertyDefinitionColumns))
            {
                result |= CoreElementPropDefClassificationTreeOptions.ShowTablePropertyDefinitionColumns;
            }

            if (coreElementPropDefClassificationTreeOptions.HasFlag(PropDefClassificationTreeOptions.None))
            {
                result |= CoreElementPropDefClassificationTreeOptions.None;
            }

            return result;
        }

        #endregion


        #region CoreElementPropertyCollectionOptions

        /// <summary>
        /// Приводит перечисление из слоя ядра к перечислению ФуллМДМ
        /// </summary>
        /// <param name="coreElementPropertyCollectionOptions">Перечисление из слоя ядра</param>
        public static PropertyCollectionOptions ToPropertyCollectionOptions(CoreElementPropertyCollectionOptions coreElementPropertyCollectionOptions)
        {
            // Rebuilds the option set flag by flag over twenty-two named options. A bit set in the
            // input that none of these checks covers does not reach the output. Like the PropDef
            // converters, it takes a plain parameter and is called through the class name.
            PropertyCollectionOptions result = PropertyCollectionOptions.None;

            // Each test is independent. With IgnoreEvents | Unique as input, the IgnoreEvents and
            // Unique checks fire, so the result contains the FullMdm IgnoreEvents and Unique
            // flags.
            if (coreElementPropertyCollectionOptions.HasFlag(CoreElementPropertyCollectionOptions.IgnorePropertyValues))
            {
                result |= PropertyCollectionOptions.IgnorePropertyValues;
            }

            if (coreElementPropertyCollectionOptions.HasFlag(CoreElementPropertyCollectionOptions.IgnoreEvents))
            {
                result |= PropertyCollectionOptions.IgnoreEvents;
            }

            if (coreElementPropertyCollectionOptions.HasFlag(CoreElementPropertyCollectionOptions.OwnProperties))
            {
                result |= PropertyCollectionOptions.OwnProperties;
            }

            if (coreElementPropertyCollectionOptions.HasFlag(CoreElementPropertyCollectionOptions.WithValue))
            {
                result |= PropertyCollectionOptions.WithValue;
            }

            if (coreElementPropertyCollectionOptions.HasFlag(CoreElementPropertyCollectionOptions.WithoutValue))
            {
                result |= PropertyCollectionOptions.WithoutValue;
            }

            if (coreElementPropertyCollectionOptions.HasFlag(CoreElementPropertyCollectionOptions.DisplayedForSelection))
            {
                result |= PropertyCollectionOptions.DisplayedForSelection;
            }

            if (coreElementPropertyCollectionOptions.HasFlag(CoreElementPropertyCollectionOptions.SetBeforeApplying))
            {
                result |= PropertyCollectionOptions.SetBeforeApplying;
            }

            if (coreElementPropertyCollectionOptions.HasFlag(CoreElementPropertyCollectionOptions.Unique))
            {
                result |= PropertyCollectionOptions.Unique;
            }

            if (coreElementPropertyCollectionOptions.HasFlag(CoreElementPropertyCollectionOptions.Mandatory))
            {
                result |= PropertyCollectionOptions.Mandatory;
            }

            if (coreElementPropertyCollectionOptions.HasFlag(CoreElementPropertyCollectionOptions.Hidden))
            {
                result |= PropertyCollectionOptions.Hidden;
            }

            if (coreElementPropertyCollectionOptions.HasFlag(CoreElementPropertyCollectionOptions.Indexable))
            {
                result |= PropertyCollectionOptions.Indexable;
            }

            if (coreElementPropertyCollectionOptions.HasFlag(CoreElementPropertyCollectionOptions.Special))
            {
                result |= PropertyCollectionOptions.Special;
            }

            if (coreElementPropertyCollectionOptions.HasFlag(CoreElementPropertyCollectionOptions.DefaultIfEmpty))
            {
                result |= PropertyCollectionOptions.DefaultIfEmpty;
            }

            if (coreElementPropertyCollectionOptions.HasFlag(CoreElementPropertyCollectionOptions.LinkedProperties))
            {
                result |= PropertyCollectionOptions.LinkedProperties;
            }

            if (coreElementPropertyCollectionOptions.HasFlag(CoreElementPropertyCollectionOptions.NonLinkedProperties))
            {
                result |= PropertyCollectionOptions.NonLinkedProperties;
            }

            if (coreElementPropertyCollectionOptions.HasFlag(CoreElementPropertyCollectionOptions.DynamicWithValue))
            {
                result |= PropertyCollectionOptions.DynamicWithValue;
            }

            if (coreElementPropertyCollectionOptions.HasFlag(CoreElementPropertyCollectionOptions.DynamicWithoutValue))
            {
                result |= PropertyCollectionOptions.DynamicWithoutValue;
            }

            if (coreElementPropertyCollectionOptions.HasFlag(CoreElementPropertyCollectionOptions.DynamicProperties))
            {
                result |= PropertyCollectionOptions.DynamicProperties;
            }

            if (coreElementPropertyCollectionOptions.HasFlag(CoreElementPropertyCollectionOptions.ConceptProperties))
            {
                result |= PropertyCollectionOptions.ConceptProperties;
            }

            // HasFlag matches Default only when every bit of Default is set in the input. A
            // partial overlap adds nothing through this check, though the overlapping bits may
            // still arrive through their own checks.
            if (coreElementPropertyCollectionOptions.HasFlag(CoreElementPropertyCollectionOptions.Default))
            {
                result |= PropertyCollectionOptions.Default;
            }

            if (coreElementPropertyCollectionOptions.HasFlag(CoreElementPropertyCollectionOptions.OnlyPropertySources))
            {
                result |= PropertyCollectionOptions.OnlyPropertySources;
            }

            if (coreElementPropertyCollectionOptions.HasFlag(CoreElementPropertyCollectionOptions.Public))
            {
                result |= PropertyCollectionOptions.Public;
            }

            // The checks are OR-ed in sequence and none of them clears a bit, so their order has
            // no effect on the returned set.
            return result;
        }

        /// <summary>
        /// Приводит перечисление из слоя ФуллМДМ к перечислению ядра
        /// </summary>
        /// <param name="coreElementPropertyCollectionOptions">Перечисление из слоя ФуллМДМ</param>
        public static CoreElementPropertyCollectionOptions FromPropertyCollectionOptions(this PropertyCollectionOptions coreElementPropertyCollectionOptions)
        {
            // Converts back with the same twenty-two checks as ToPropertyCollectionOptions. Unlike
            // that method, this one is an extension on the FullMdm enum, so callers can write
            // options.FromPropertyCollectionOptions().
            CoreElementPropertyCollectionOptions result = CoreElementPropertyCollectionOptions.None;

            // An input of Mandatory | Hidden passes the Mandatory and Hidden checks and sets the
            // core Mandatory and Hidden flags in the result. Every check that does not match
            // leaves the result unchanged.
            if (coreElementPropertyCollectionOptions.HasFlag(PropertyCollectionOptions.IgnorePropertyValues))
            {
                result |= CoreElementPropertyCollectionOptions.IgnorePropertyValues;
            }

            if (coreElementPropertyCollectionOptions.HasFlag(PropertyCollectionOptions.IgnoreEvents))
            {
                result |= CoreElementPropertyCollectionOptions.IgnoreEvents;
            }

            if (coreElementPropertyCollectionOptions.HasFlag(PropertyCollectionOptions.OwnProperties))
            {
                result |= CoreElementPropertyCollectionOptions.OwnProperties;
            }

            if (coreElementPropertyCollectionOptions.HasFlag(PropertyCollectionOptions.WithValue))
            {
                result |= CoreElementPropertyCollectionOptions.WithValue;
            }

            if (coreElementPropertyCollectionOptions.HasFlag(PropertyCollectionOptions.WithoutValue))
            {
                result |= CoreElementPropertyCollectionOptions.WithoutValue;
            }

            if (coreElementPropertyCollectionOptions.HasFlag(PropertyCollectionOptions.DisplayedForSelection))
            {
                result |= CoreElementPropertyCollectionOptions.DisplayedForSelection;
            }

            if (coreElementPropertyCollectionOptions.HasFlag(PropertyCollectionOptions.SetBeforeApplying))
            {
                result |= CoreElementPropertyCollectionOptions.SetBeforeApplying;
            }

            if (coreElementPropertyCollectionOptions.HasFlag(PropertyCollectionOptions.Unique))
            {
                result |= CoreElementPropertyCollectionOptions.Unique;
            }

            if (coreElementPropertyCollectionOptions.HasFlag(PropertyCollectionOptions.Mandatory))
            {
                result |= CoreElementPropertyCollectionOptions.Mandatory;
            }

            if (coreElementPropertyCollectionOptions.HasFlag(PropertyCollectionOptions.Hidden))
            {
                result |= CoreElementPropertyCollectionOptions.Hidden;
            }

            if (coreElementPropertyCollectionOptions.HasFlag(PropertyCollectionOptions.Indexable))
            {
                result |= CoreElementPropertyCollectionOptions.Indexable;
            }

            if (coreElementPropertyCollectionOptions.HasFlag(PropertyCollectionOptions.Special))
            {
                result |= CoreElementPropertyCollectionOptions.Special;
            }

            if (coreElementPropertyCollectionOptions.HasFlag(PropertyCollectionOptions.DefaultIfEmpty))
            {
                result |= CoreElementPropertyCollectionOptions.DefaultIfEmpty;
            }

            if (coreElementPropertyCollectionOptions.HasFlag(PropertyCollectionOptions.LinkedProperties))
            {
                result |= CoreElementPropertyCollectionOptions.LinkedProperties;
            }

            if (coreElementPropertyCollectionOptions.HasFlag(PropertyCollectionOptions.NonLinkedProperties))
            {
                result |= CoreElementPropertyCollectionOptions.NonLinkedProperties;
            }

            if (coreElementPropertyCollectionOptions.HasFlag(PropertyCollectionOptions.DynamicWithValue))
            {
                result |= CoreElementPropertyCollectionOptions.DynamicWithValue;
            }

            if (coreElementPropertyCollectionOptions.HasFlag(PropertyCollectionOptions.DynamicWithoutValue))
            {
                result |= CoreElementPropertyCollectionOptions.DynamicWithoutValue;
            }

            if (coreElementPropertyCollectionOptions.HasFlag(PropertyCollectionOptions.DynamicProperties))
            {
                result |= CoreElementPropertyCollectionOptions.DynamicProperties;
            }

            if (coreElementPropertyCollectionOptions.HasFlag(PropertyCollectionOptions.ConceptProperties))
            {
                result |= CoreElementPropertyCollectionOptions.ConceptProperties;
            }

            // As in the forward direction, the core Default is added only when all of Default's
            // bits are present in the FullMdm input.
            if (coreElementPropertyCollectionOptions.HasFlag(PropertyCollectionOptions.Default))
            {
                result |= CoreElementPropertyCollectionOptions.Default;
            }

            if (coreElementPropertyCollectionOptions.HasFlag(PropertyCollectionOptions.OnlyPropertySources))
            {
                result |= CoreElementPropertyCollectionOptions.OnlyPropertySources;
            }

            // This is the last check, and nothing after it adjusts the result. The returned value
            // is therefore exactly the union of the core flags whose checks matched, starting from
            // None.
            if (coreElementPropertyCollectionOptions.HasFlag(PropertyCollectionOptions.Public))
            {
                result |= CoreElementPropertyCollectionOptions.Public;
            }

            return result;
        }

        #endregion
    }
}
