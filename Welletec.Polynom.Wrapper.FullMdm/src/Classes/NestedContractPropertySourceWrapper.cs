/*
 * Exposes a properties-model contract property source that sits inside a collection of other items
 * as an API object, by delegation. Each member reads from or calls the wrapped object and, where
 * the result is a model object, passes it through Registry.Factory to get its API wrapper. Formula
 * operations route through the same wrapped object acting as a formula target qualifier, and
 * adding an appointed formula also passes through the registry's formula appointer event logger.
 * Liveness and derived-data signing defer to the wrapped object when it implements the matching
 * interface.
 */
using System;
using System.ComponentModel;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Engine.Orm;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using System.Security.Cryptography.X509Certificates;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Numerators;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model;
using Welletec.Polynom.Tools;
using Welletec.Polynom.Wrapper.Storage.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties;
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Engine.Common;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;
using Welletec.Polynom.Wrapper.Notifications.Extensions.Model;
using Welletec.Polynom.Wrapper.Notifications.Extensions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using INestedContractPropertySourceWrapper = Welletec.Polynom.Wrapper.FullMdm.Interfaces.INestedContractPropertySourceWrapper;
using IAppointedFormula = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAppointedFormula;
using IFormula = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFormula;
using IFormulaAppointer = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFormulaAppointer;
using IContractPropertySource = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IContractPropertySource;
using IContract = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IContract;
using EnumConverter = Welletec.Polynom.Wrapper.FullMdm.Helpers.EnumConverter;
using IFormulaTargetQualifier = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaTargetQualifier;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Интерфейсная обертка контракта источника свойств сущности концепта, входящей в коллекцию других сущностей
	/// Generation model type: ClientAndServer
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class NestedContractPropertySourceWrapper : ApiObject, INestedContractPropertySourceWrapper
    {
		public NestedContractPropertySourceWrapper(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.INestedContractPropertySourceWrapper wrapperNestedContractPropertySourceWrapper, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
        {
        WrapperNestedContractPropertySourceWrapper = wrapperNestedContractPropertySourceWrapper;
		// Registers the wrapped object with the base's MainPropertySubscriber; this reads the
		// property assigned just above, so the two lines cannot swap.
		this.MainPropertySubscriber.SubscribeTo(WrapperNestedContractPropertySourceWrapper);
        // Parsing the enum member's own name succeeds, so the identifier is built from this type's
        // ObjectType member and the wrapped object's ObjectId.
        if (Enum.TryParse(nameof(ObjectType.NestedContractPropertySourceWrapper), out ObjectType objectType))
            Identifier = new ApiObjectIdentifier(objectType, WrapperNestedContractPropertySourceWrapper.ObjectId);
        }


        /// <summary>
        /// Storage type and write access are read from the wrapped object on each call;
        /// EnumConverter maps the model's storage enum to the API's ObjectStorageType.
        /// </summary>
        public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperNestedContractPropertySourceWrapper.StorageType);
        public override bool WrapperWriteAccess => WrapperNestedContractPropertySourceWrapper.WriteAccess;

        
        /// <summary>
        /// Создать условие применения формулы
        /// </summary>
        /// <param name="formulaAppointer">Определитель формулы</param>
        /// <param name="formula">Формула</param>
        /// <returns>Условие применения формулу</returns>
        public IAppointedFormula AddAppointedFormula(IFormulaAppointer formulaAppointer, IFormula formula)
        {
        	// The add is not done here directly: the operation is packed into a delegate and
        	// handed, with its arguments, to the formula appointer logger, and the logger's return
        	// value is taken as the model appointed formula.
        	var logger = Registry.EventLoggersSource.FormulaAppointerLogger;
        	var func = new Func<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaTargetQualifier, Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaAppointer, Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormula, Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IAppointedFormula>((conceptPropertySource, wrapperFormulaAppointer, wrapperFormula) => 
        	{
        	    // The appointer, not this source, creates the appointed formula; it receives this
        	    // source as the target qualifier and the formula to apply.
        	    return wrapperFormulaAppointer.AddAppointedFormula(conceptPropertySource, wrapperFormula);
        	});
        	// The wrapped object is passed as the target qualifier. The ?. on the arguments means
        	// a null appointer or formula reaches the logger as null instead of throwing here, so
        	// how such input is handled rests with the logger and the appointer.
        	var wrapperAppointedFormula = logger.LogAddingAppointedFormula(func, WrapperNestedContractPropertySourceWrapper, formulaAppointer?.WrapperFormulaAppointer, formula?.WrapperFormula);
            // The factory wraps the model result for the API; the as cast gives null rather than
            // an exception if what it creates is not an IAppointedFormula.
            return Registry.Factory.Create(wrapperAppointedFormula) as IAppointedFormula;
        }

        /// <summary>
        /// Интерфейсная обертка вложенного контейнера
        /// </summary>
		
		[MetaMemberType(MemberTypes.Role)]
        public IContractPropertySource ContainingItem => Registry.Factory.Create(WrapperNestedContractPropertySourceWrapper.ContainingItem) as IContractPropertySource;

        /// <summary>
        /// Интерфейсная обертка вложенного элемента
        /// </summary>
		
		[MetaMemberType(MemberTypes.Role)]
        public IContractPropertySource NestedItem => Registry.Factory.Create(WrapperNestedContractPropertySourceWrapper.NestedItem) as IContractPropertySource;

        /// <summary>
        /// Определяет, включен ли источник свойств концепта в актуальную структуру концепта
        /// </summary>
		public bool IsLinked => ((IFormulaTargetQualifier)WrapperNestedContractPropertySourceWrapper).IsLinked;


        /// <summary>
        /// Отображаемое имя
        /// </summary>
		public string DisplayName => ((IFormulaTargetQualifier)WrapperNestedContractPropertySourceWrapper).DisplayName;


        /// <summary>
        /// Интерфейсная обертка контракта
        /// </summary>
		public IContract Contract => Registry.Factory.Create(((IFormulaTargetQualifier)WrapperNestedContractPropertySourceWrapper).Contract) as IContract;


        /// <summary>
        /// Интерфейсная обертка контракта источника свойств сущности концепта, входящей в коллекцию других сущностей
        /// </summary>
		public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.INestedContractPropertySourceWrapper WrapperNestedContractPropertySourceWrapper { get; }
		/// <summary>
		/// Both properties return the same wrapped object typed as the interface a caller needs;
		/// the implicit conversion means the compiler checks that it implements each one.
		/// </summary>
		public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaTargetQualifier WrapperFormulaTargetQualifier => WrapperNestedContractPropertySourceWrapper;
		public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.ISearchConditionTargetQualifier WrapperSearchConditionTargetQualifier => WrapperNestedContractPropertySourceWrapper;

        /// <summary>
        /// Интерфейсный метод получения применения формулы
        /// </summary>
        /// <param name="formulaAppointer">Определитель формулы</param>
        /// <returns>Применение формулы</returns>
        public IAppointedFormula GetAppointedFormula(IFormulaAppointer formulaAppointer)
                {
            // The explicit cast selects the IFormulaTargetQualifier member of the wrapped object;
            // a null appointer is passed on as null rather than raising an exception here.
            var wrapperAppointedFormula = ((IFormulaTargetQualifier)WrapperNestedContractPropertySourceWrapper).GetAppointedFormula(formulaAppointer?.WrapperFormulaAppointer);
        	
            return Registry.Factory.Create(wrapperAppointedFormula) as IAppointedFormula;
        }
        
		/// <summary>
		/// Reports false both when the wrapped object says it is dead and when it does not
		/// implement IAbleToDie, so a wrapper over an object without that interface always counts
		/// as not alive.
		/// </summary>
		public override bool WrapperIsAlive() => (WrapperNestedContractPropertySourceWrapper as IAbleToDie)?.IsAlive ?? false;
		public override void WrapperSignAllDerived()
		{
			// The base runs first, then the wrapped object signs its own derived data if it is an
			// IModelObject; otherwise that step is skipped without error.
			base.WrapperSignAllDerived();
			(WrapperNestedContractPropertySourceWrapper as IModelObject)?.SignAllDerived();
		}
	}
}
