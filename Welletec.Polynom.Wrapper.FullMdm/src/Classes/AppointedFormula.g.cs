using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    ///<summary>
    /// Класс, представляющий назначенную формулу.
    ///</summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class AppointedFormula : ApiObject, IAppointedFormula, IDeleteableApiObject
    {
        /// <summary>
        /// Конструктор.
        /// </summary>
        public AppointedFormula(Properties.Extensions.Model.Formulas.IAppointedFormula wrapperAppointedFormula, Registries.IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperAppointedFormula = wrapperAppointedFormula;
            MainPropertySubscriber.SubscribeTo(WrapperAppointedFormula);
            if (Enum.TryParse("AppointedFormula", out Enums.ObjectType objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperAppointedFormula.ObjectId);
            }
        }

        private EventLog.FormulaAppointerLogger FormulaAppointerLogger => Registry.EventLoggersSource.FormulaAppointerLogger;

        /// <summary>
        /// Gets ObjectStorageType
        /// </summary>
        public override Enums.ObjectStorageType WrapperStorageType => WrapperAppointedFormula.StorageType.ToObjectStorageType();

        /// <summary>
        /// Gets WriteAccess
        /// </summary>
        public override bool WrapperWriteAccess => WrapperAppointedFormula.WriteAccess;

        /// <summary>
        /// Gets or sets the IAppointedFormula Formula
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public IFormula Formula
        {
            get => Registry.Factory.Create(WrapperAppointedFormula.Formula) as IFormula;
            set
            {
                var oldFormula = Formula?.WrapperFormula;
                var newFormula = value?.WrapperFormula;
                if (!Equals(oldFormula, newFormula))
                {
                    FormulaAppointerLogger.LogChangingAppointedFormula(
                        (appointedFormula, formula) => { appointedFormula.SetFormula(formula); }, WrapperAppointedFormula, oldFormula, newFormula);
                }
            }
        }
        
        /// <summary>
        /// Delete
        /// </summary>
        public void Delete()
        {
            FormulaAppointerLogger.LogRemovingAppointedFormula(
                (_, _, _) => { WrapperAppointedFormula.Delete(); },
                WrapperAppointedFormula.FormulaTargetQualifier, WrapperAppointedFormula.FormulaAppointer, WrapperAppointedFormula.Formula);
        }


        /// <summary>
        /// Gets the IAppointedFormula FormulaAppointer
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public IFormulaAppointer FormulaAppointer
        {
            get => Registry.Factory.Create(WrapperAppointedFormula.FormulaAppointer) as IFormulaAppointer;
        }

        /// <summary>
        /// Gets the IAppointedFormula FormulaTargetQualifier
        /// </summary>
        public IFormulaTargetQualifier FormulaTargetQualifier
        {
            get => Registry.Factory.Create(WrapperAppointedFormula.FormulaTargetQualifier) as IFormulaTargetQualifier;
            
        }


        public Properties.Extensions.Model.Formulas.IAppointedFormula WrapperAppointedFormula { get; }

        public Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => WrapperAppointedFormula;

        public override bool WrapperIsAlive()
        {
            return WrapperAppointedFormula?.IsAlive ?? false;
        }

        public override void WrapperSignAllDerived()
        {
            base.WrapperSignAllDerived();
            WrapperAppointedFormula?.SignAllDerived();
        }

    }
}
