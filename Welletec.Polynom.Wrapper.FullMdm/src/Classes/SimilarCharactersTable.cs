/*
 * Exposes a storage-level similar-characters table as an API object. The constructor keeps the
 * core object, subscribes to it, and sets an identifier when the type name parses as an
 * ObjectType. Property reads go straight to the core object. A UseTable write goes through the
 * table's event logger. Item additions and deletions are forwarded directly, and the item
 * collection is wrapped once and cached.
 */
using System;
using System.ComponentModel;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Resources;
using T__Wrapper = Welletec.Polynom.Wrapper.Storage.Extensions.Model.SimilarCharacters.ISimilarCharactersTable;
using EnumConverter = Welletec.Polynom.Wrapper.FullMdm.Helpers.EnumConverter;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	// ReSharper disable once RedundantNameQualifier
	internal sealed class SimilarCharactersTable : ApiObject, ISimilarCharactersTable
	{
        /// <summary>
        /// Конструктор класса.
        /// </summary>
        /// <param name="wrapperSimilarCharactersTable">Объект ядра.</param>
        /// <param name="registry">Реестр взаимоотношений.</param>
        /// <param name="objectIdMapper">Отображатель идентификаторов серверных объектов.</param>
        /// <param name="subscriptionsManager">Диспетчер подписок системы Полином-MDM.</param>
        public SimilarCharactersTable(
            T__Wrapper wrapperSimilarCharactersTable, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) :
            base(subscriptionsManager, objectIdMapper, registry)
        {
            this.WrapperSimilarCharactersTable = wrapperSimilarCharactersTable;

            // This must follow the assignment above, because it reads the property that the
            // assignment sets.
            MainPropertySubscriber.SubscribeTo(WrapperSimilarCharactersTable, new SubscriptionInfo(SubscriptionPriority.Highest));


            ObjectType objType;
            // If the name does not parse, Identifier is left as the base constructor set it.
            if (Enum.TryParse<ObjectType>("SimilarCharactersTable", out objType))
            {
                Identifier = new ApiObjectIdentifier(objType,
                    WrapperSimilarCharactersTable.ObjectId);
            }

		}
		
		/// <summary>
		/// Тип хранения объекта ядра.
		/// </summary>
		public override ObjectStorageType WrapperStorageType
		{
			get
			{
				// The core storage type is mapped to the API enum on every read; nothing is
				// cached.
				return EnumConverter.ToObjectStorageType(WrapperSimilarCharactersTable.StorageType);
			}
		}

		/// <summary>
		///     Признак наличия права на изменение объекта ядра.
		/// </summary>
        public override bool WrapperWriteAccess
		{
			get
			{
				return WrapperSimilarCharactersTable.WriteAccess;
			}
		}

        /// <summary>
        /// Признак использования таблицы схожих символов.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public bool UseTable
        {
            get
            {
                return WrapperSimilarCharactersTable.UseTable;
            }
            set
            {
                // The old value is read through the getter, so it reflects the core object's
                // current state.
                bool oldValue = UseTable;
                bool newValue = value;
                // An unchanged value skips both logging and writing; for example, assigning true
                // when UseTable is already true does nothing.
                if (oldValue != newValue)
                {
                    // The write is not done here but passed to the logger as a delegate taking the
                    // table, an ignored old value and the new value, together with the display
                    // caption and both values, so running the write is left to the logger.
                    this.Registry.EventLoggersSource.SimilarCharactersTableLogger.LogPropertyEditing(
                        (similarCharactersTable, _, newValue) => { similarCharactersTable.UseTable = newValue; },
                        WrapperSimilarCharactersTable,
                        StringResources.UseSimilarCharactersTable,
                        oldValue,
                        newValue
                    );
                }
            }
        }

        /// <summary>
        /// Список записей о схожих символах.
        /// </summary>
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<ISimilarCharacters> SimilarCharactersItems
        {
            get
            {
                // On first access the factory wraps the core collection, keyed by the member name.
                // The wrapper is stored in the field below, so later reads return the same
                // collection.
                return (this._similarCharactersItemsMember ?? (this._similarCharactersItemsMember = this.Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Storage.Extensions.Model.SimilarCharacters.ISimilarCharacters, ISimilarCharacters>(WrapperSimilarCharactersTable.SimilarCharactersItems, this, "SimilarCharactersItems"))).Collection;
            }
        }
        private ICollectionWrappingMember<ISimilarCharacters> _similarCharactersItemsMember;

        /// <summary>
        /// Объект ядра.
        /// </summary>
        public T__Wrapper WrapperSimilarCharactersTable
        {
            get;
        }

		public void AddSimilarCharacters(Char source, Char similar)
		{
			// The call is forwarded without going through the event logger, unlike UseTable.
			WrapperSimilarCharactersTable.AddSimilarCharacters(source,similar);
		}

		public void DeleteSimilarCharacters(Char source)
		{
			WrapperSimilarCharactersTable.DeleteSimilarCharacters(source);
		}

        /// <summary>
        /// Признак того, что объект ядра существует.
        /// </summary>
        /// <returns>true, если объект ядра существует.</returns>
        public override bool WrapperIsAlive()
        {
            // A null core object counts as not alive instead of throwing.
            return WrapperSimilarCharactersTable?.IsAlive ?? false;
        }

        /// <summary>
        /// Пометить все производные данные объекта.
        /// </summary>
        public override void WrapperSignAllDerived()
        {
            // The base data is marked first, then the core object's data; a null core object is
            // skipped.
            base.WrapperSignAllDerived();
            WrapperSimilarCharactersTable?.SignAllDerived();
        }
	}
}
