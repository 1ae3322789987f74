using System;
using System.ComponentModel;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using T__Wrapper = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.ISimpleCondition;
using EnumConverter = Welletec.Polynom.Wrapper.FullMdm.Helpers.EnumConverter;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Wrapper over a core simple search condition; it also acts as the owner of one property value
    /// that is assigned through the property definition.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	// ReSharper disable once RedundantNameQualifier
	internal partial class SimpleCondition : Condition, ISimpleCondition, IPropertyOwnerScope, IAbleToHaveId, ISinglePropertyValueOwner, IPropertyValueOwner
	{
        /// <summary>
        /// Конструктор класса.
        /// </summary>
        /// <param name="wrapperSimpleCondition">Объект ядра.</param>
        /// <param name="registry">Реестр взаимоотношений.</param>
        /// <param name="objectIdMapper">Отображатель идентификаторов серверных объектов.</param>
        /// <param name="subscriptionsManager">Диспетчер подписок системы Полином-MDM.</param>
        public SimpleCondition(
            T__Wrapper wrapperSimpleCondition, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) :
            base(wrapperSimpleCondition, registry, subscriptionsManager, objectIdMapper)
        {
            // Assigned again here although the base constructor also receives the same object;
            // subscriptions below read this property.
            this.WrapperSimpleCondition = wrapperSimpleCondition;

            MainPropertySubscriber.SubscribeTo(WrapperSimpleCondition, new SubscriptionInfo(SubscriptionPriority.Highest));

            // Subscribing to the assigned-value property is what lets the event handler below
            // raise a change for Value.
            MainPropertySubscriber.SubscribeTo(WrapperSimpleCondition.AssignedPropValueProperty, new SubscriptionInfo(SubscriptionPriority.Highest));


            ObjectType objType;
            // Identifier is set only if the enum has a member named exactly like this type.
            if (Enum.TryParse<ObjectType>("SimpleCondition", out objType))
            {
                Identifier = new ApiObjectIdentifier(objType,
                    WrapperSimpleCondition.ObjectId);
            }

		}
		
		/// <summary>
		/// Тип хранения объекта ядра.
		/// </summary>
		public override ObjectStorageType WrapperStorageType
		{
			get
			{
				return EnumConverter.ToObjectStorageType(WrapperSimpleCondition.StorageType);
			}
		}

		/// <summary>
		///     Признак наличия права на изменение объекта ядра.
		/// </summary>
        public override bool WrapperWriteAccess
		{
			get
			{
				return WrapperSimpleCondition.WriteAccess;
			}
		}

        /// <summary>
        /// Запись об условии.
        /// </summary>
        public T__Wrapper WrapperSimpleCondition
        {
            get;
            private set;
        }

        /// <summary>
        /// Значение для свойства.
        /// </summary>
		public IPropertyValue Value
		{
			get
			{
				// A new wrapper is made through the factory on each read; the cast throws if the
				// factory returns another type.
				return (IPropertyValue)this.Registry.Factory.Create((Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyValues.IPropertyValue)WrapperSimpleCondition.Value);
			}
			set
			{
				// With no definition the assignment is skipped silently, so the value stays
				// unchanged without any error.
				Definition?.AssignPropertyValue(this, null, value);
			}
		}

        /// <summary>
        /// Назначить фактическое значение. Признак, должно ли значение назначиться в виде пользовательского, определяется типом data, подробнее см. описание типа <see cref="IPropertyValueData"/>
        /// </summary>
        /// <param name="data">Данные, используемые для определения типа создаваемого значения свойства.</param>
        /// <returns>Результат операции приводится к типу <see cref="IPropertyValue"/>, конкретный созданный тип значения свойства определяется параметром <paramref name="data"/>.</returns>
		public IPropertyValue AssignPropertyValue(IPropertyValueData data)
		{
			// Unlike the Value setter this has no null check: with no definition it throws a
			// NullReferenceException.
			return Definition.AssignPropertyValue(this, null, data);
		}

        /// <summary>
        /// Операция условия поиска.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
		public Int32 Operation
		{
			get
			{
				// Operation is read and written through the condition registry, so the number
				// stored in the core object may differ from the number seen here.
				return Registry.ConditionRegistry.GetOperation(WrapperSimpleCondition);
			}
			set
			{
				// The registry turns the given value into what is stored; the stored result is
				// that value, not the input as given.
				WrapperSimpleCondition.Operation = Registry.ConditionRegistry.SetOperation(WrapperSimpleCondition, value);
			}
		}

        /// <summary>
        /// Опции условия поиска.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
		public Int32 Options
		{
			get
			{
				return Registry.ConditionRegistry.GetOptions(WrapperSimpleCondition);
			}
			set
			{
				// As with Operation, the registry decides the value written to the core object.
				WrapperSimpleCondition.Options = Registry.ConditionRegistry.SetOptions(WrapperSimpleCondition, value);
			}
		}
		
		/// <summary>
		/// Уничтожить объект.
		/// </summary>
        [GenerationOptions(GenerationOptions.ShouldNotBeGenerated)]
		public override void Delete()
		{
			// The link end is read before deletion, because after base.Delete the condition may no
			// longer give access to it.
			var wrapperLinkDefinitionEnd = WrapperSimpleCondition.LinkDefinitionEnd;
			if (wrapperLinkDefinitionEnd != null)
			{
				// When the condition belongs to a link end, the deletion runs inside the logger's
				// scope-removal record; the delegate returns true once deletion has run.
				Registry.EventLoggersSource.LinkDefinitionLogger.LogLinkDefinitionEndScopeRemovingProperty(() =>
				{
					base.Delete(); return true;
				}, wrapperLinkDefinitionEnd, WrapperSimpleCondition);
			}
			else
			{
				// With no link end there is nothing to log, so the condition is deleted directly.
				base.Delete();
			}
		}
		
		/// <summary>
		/// Контракт, в рамках объекта которого создается простое условие.
		/// </summary>
        [MetaMemberType(MemberTypes.Role)]
		public IContract Contract
		{
			get
			{
				return Registry.Factory.Create(WrapperSimpleCondition.Contract) as IContract;
			}
		}
		
		/// <summary>
		/// Определение свойства, в рамках поиска относительно которого применяется простое условие.
		/// </summary>
        [MetaMemberType(MemberTypes.Role)]
		public IPropertyDefinition Definition
		{
			get
			{
				// The as cast gives null if the factory result is not a property definition; Value
				// and AssignPropertyValue depend on this.
				return Registry.Factory.Create(WrapperSimpleCondition.Definition) as IPropertyDefinition;
			}
		}
		
		/// <summary>
		/// Определение связи, в рамках поиска относительно которого применяется простое условие.
		/// </summary>
        [MetaMemberType(MemberTypes.Role)]
		public ILinkDefinitionEnd LinkDefinitionEnd
		{
			get
			{
				return Registry.Factory.Create(WrapperSimpleCondition.LinkDefinitionEnd) as ILinkDefinitionEnd;
			}
		}
		
		/// <summary>
		/// Квалификатор цели для поиска по условию.
		/// </summary>
        [MetaMemberType(MemberTypes.Role)]
		public ISearchConditionTargetQualifier SearchConditionTargetQualifier
		{
			get
			{
				return Registry.Factory.Create(WrapperSimpleCondition.SearchConditionTargetQualifier) as ISearchConditionTargetQualifier;
			}
		}

        // ReSharper disable InconsistentNaming
		public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.ICustomCondition WrapperCondition
		{
			get
			{
				// These members all return the same core object, each viewed through one of the
				// interfaces this wrapper implements.
				return WrapperSimpleCondition;
			}
		}
		
		public Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject
		{
			get
			{
				return WrapperSimpleCondition;
			}
		}

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IPropertyOwnerScope WrapperPropertyOwnerScope
		{
			get
			{
				return WrapperSimpleCondition;
			}
		}

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.ISinglePropertyValueOwner WrapperSinglePropertyValueOwner
		{
			get
			{
				return WrapperSimpleCondition;
			}
		}

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValueOwner WrapperPropertyValueOwner
		{
			get
			{
				return WrapperSimpleCondition;
			}
		}
        // ReSharper restore InconsistentNaming
		
		/// <summary>
		/// Получить определение свойства объекта-владельца.
		/// </summary>
		/// <returns>Определение свойства</returns>
		public IPropertyDefinition GetPropertyDefinition()
		{
			// The cast chooses the single-value-owner form of GetPropertyDefinition on the core
			// object.
			var wrapperApiObject = ((Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.ISinglePropertyValueOwner)WrapperSimpleCondition).GetPropertyDefinition();
			return this.Registry.Factory.Create(wrapperApiObject) as IPropertyDefinition;
		}

        /// <summary>
        ///     Разместить обработку события любого типа.
        /// </summary>
        /// <param name="publisher">Издатель события.</param>
        /// <param name="event">
        ///     Событие для обработки.
        /// </param>
        protected override void OnEventProcessingOverride(IPublisher publisher, Event @event)
        {
            // Base handling runs first so shared events are handled before the Value notification.
            base.OnEventProcessingOverride(publisher, @event);

            // Changes to the assigned value come from a separate publisher, so they are turned
            // into a change notification for Value.
            if (Equals(publisher, WrapperSimpleCondition.AssignedPropValueProperty))
            {
                OnPropertyChanged("Value");
            }
        }

        /// <summary>
        /// Признак того, что объект ядра существует.
        /// </summary>
        /// <returns>true, если объект ядра существует.</returns>
        public override bool WrapperIsAlive()
        {
            // A null core object reports not alive instead of throwing.
            return WrapperSimpleCondition?.IsAlive ?? false;
        }

        /// <summary>
        /// Пометить все производные данные объекта.
        /// </summary>
        public override void WrapperSignAllDerived()
        {
            // The base data is marked first, then the core condition's; a null core object is
            // skipped.
            base.WrapperSignAllDerived();
            WrapperSimpleCondition?.SignAllDerived();
        }
		
	}
}
