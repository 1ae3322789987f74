using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Связь назначения формулы.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IAppointedFormula : IDeleteableApiObject, IApiObject, IApiEntity, ISubscriptionMember, IPublisher, IIdentificable
    {
        /// <summary>
        /// Назначенная формула.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        IFormula Formula { get; set; }

        /// <summary>
        /// Назначитель формулы.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        IFormulaAppointer FormulaAppointer { get; }

        /// <summary>
        /// Дополнительный объект назначения.
        /// </summary>
        IFormulaTargetQualifier FormulaTargetQualifier { get; }

        /// <summary>
        /// Обертка над объектом-приложением.
        /// </summary>
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IAppointedFormula WrapperAppointedFormula { get; }
    }
}
