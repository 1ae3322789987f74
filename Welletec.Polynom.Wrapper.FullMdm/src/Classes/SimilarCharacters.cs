using System;
using System.ComponentModel;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using T__Wrapper = Welletec.Polynom.Wrapper.Storage.Extensions.Model.SimilarCharacters.ISimilarCharacters;
using EnumConverter = Welletec.Polynom.Wrapper.FullMdm.Helpers.EnumConverter;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Wrapper over a core similar-characters record: reads and writes go straight to the core
    /// object, and change notifications from it are subscribed at construction.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	// ReSharper disable once RedundantNameQualifier
	internal sealed class SimilarCharacters : ApiObject, ISimilarCharacters
	{
        /// <summary>
        /// Конструктор класса.
        /// </summary>
        /// <param name="wrapperSimilarCharacters">Объект ядра.</param>
        /// <param name="registry">Реестр взаимоотношений.</param>
        /// <param name="objectIdMapper">Отображатель идентификаторов серверных объектов.</param>
        /// <param name="subscriptionsManager">Диспетчер подписок системы Полином-MDM.</param>
        public SimilarCharacters(
            T__Wrapper wrapperSimilarCharacters, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) :
            base(subscriptionsManager, objectIdMapper, registry)
        {
            // Must be assigned before the subscription and identifier below, since both read this
            // property.
            this.WrapperSimilarCharacters = wrapperSimilarCharacters;

            // Highest priority so this wrapper hears core changes before lower-priority
            // subscribers.
            MainPropertySubscriber.SubscribeTo(WrapperSimilarCharacters, new SubscriptionInfo(SubscriptionPriority.Highest));


            ObjectType objType;
            // Identifier is set only if the enum has a member named exactly like this type;
            // otherwise it stays unset, with no error raised.
            if (Enum.TryParse<ObjectType>("SimilarCharacters", out objType))
            {
                Identifier = new ApiObjectIdentifier(objType,
                    WrapperSimilarCharacters.ObjectId);
            }

		}
		
		/// <summary>
		/// Тип хранения объекта ядра.
		/// </summary>
		public override ObjectStorageType WrapperStorageType
		{
			get
			{
				return EnumConverter.ToObjectStorageType(WrapperSimilarCharacters.StorageType);
			}
		}

		/// <summary>
		///     Признак наличия права на изменение объекта ядра.
		/// </summary>
        public override bool WrapperWriteAccess
		{
			get
			{
				return WrapperSimilarCharacters.WriteAccess;
			}
		}

        /// <summary>
        /// Символ, для которого указывается список символов схожих.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public char SourceSymbol
        {
            get
            {
                // No caching here: every read goes to the core object, so the value is current
                // even after changes made elsewhere.
                return WrapperSimilarCharacters.SourceSymbol;
            }
            set
            {
                WrapperSimilarCharacters.SourceSymbol = value;
            }
        }

        /// <summary>
        /// Символ, схожий с указанным в свойстве <see cref="ISimilarCharacters.SourceSymbol"/>.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public char SimilarSymbol
        {
            get
            {
                return WrapperSimilarCharacters.SimilarSymbol;
            }
            set
            {
                WrapperSimilarCharacters.SimilarSymbol = value;
            }
        }

        /// <summary>
        /// Объект ядра.
        /// </summary>
        public T__Wrapper WrapperSimilarCharacters
        {
            get;
        }

        /// <summary>
        /// Признак того, что объект ядра существует.
        /// </summary>
        /// <returns>true, если объект ядра существует.</returns>
        public override bool WrapperIsAlive()
        {
            // A wrapper built with a null core object reports not alive instead of throwing.
            return WrapperSimilarCharacters?.IsAlive ?? false;
        }

        /// <summary>
        /// Пометить все производные данные объекта.
        /// </summary>
        public override void WrapperSignAllDerived()
        {
            // The base data is marked first, then the core object's; a null core object is
            // skipped.
            base.WrapperSignAllDerived();
            WrapperSimilarCharacters?.SignAllDerived();
        }
	}
}
