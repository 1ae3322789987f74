/*
 * Evaluates one formula on every property owner that uses it, with progress reported through
 * Current and Max. All of the work runs inside the formula logger's
 * LogFormulaEvaluationForAllAsync callback. Owners are collected from each appointer of the
 * formula through EvaluateFormulaHelper.RecursiveGetOwners, and each owner that holds the formula
 * directly is added as well. The set is then ordered by owner group and evaluated owner by owner.
 * Aborted is checked throughout the collection and the evaluation, and on abort the callback
 * simply returns instead of throwing.
 */
using System.Collections.Generic;
using System.Linq;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Classes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Operations.Exceptions;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Element = Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IElement;
using Document = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IDocument;
using Viewpoint = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints.IViewpoint;
using IFormula = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFormula;
using IPropertyOwner = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner;
using IFormulaAppointer = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFormulaAppointer;

namespace Welletec.Polynom.Wrapper.FullMdm.Operations
{
    /// <summary>
    /// Асинхронная операция вычисления выражения свойства
    /// </summary>
    public class EvaluateFormulaAsyncOperation : AsyncOperation<IFormula>
    {
        #region Fields

        /// <summary>
        /// Формула
        /// </summary>
        private readonly IFormula _formula;
        
        #endregion

        #region Constructors
        
        /// <summary>
        /// инициализация экземпляра класса <see cref="EvaluateFormulaAsyncOperation"/>
        /// </summary>
        /// <param name="formula">Формула</param>
        /// <param name="subscriptionsManager">менеджер подписок</param>
        /// <param name="objectIdMapper">Маппер идентификаторов</param>
        /// <param name="registry">Мини логическая модель</param>
        public EvaluateFormulaAsyncOperation(IFormula formula, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper, IFullMdmRegistry registry) : 
            base(ObjectType.EvaluateFormulaAsyncOperation, subscriptionsManager, objectIdMapper, registry)
        {
            _formula = formula;
        }
        
        #endregion
        
        #region Public methods

        /// <summary>
        /// Выполнить операцию
        /// </summary>
        public override void Execute()
        {
            // Only Current is reset here; Max is assigned inside the callback once the owners have
            // been counted.
            Current = 0;


            Registry.EventLoggersSource.FormulaLogger.LogFormulaEvaluationForAllAsync(() =>
            {
                HashSet<IPropertyOwner> owners = new HashSet<IPropertyOwner>();
                foreach (IFormulaAppointer formulaAppointer in _formula.AllAppointers)
                {
                    //Проверяем явно все аппоинтеры на прерывание операции т.к. асинхронное выполнение произойдет только
                    // после полного выполнения логирования (может занимать весьма значительное время)
                    if (Aborted)
                        return;

                    // The last argument is false here, unlike the appointer operation, which
                    // passes true; the helper adds into the shared set.
                    EvaluateFormulaHelper.RecursiveGetOwners(Registry, this, formulaAppointer.WrapperFormulaAppointer, owners, false);
                }

                // Owners holding the formula directly are added to the same set, so an owner also
                // reached through an appointer is counted and evaluated once.
                foreach (IOwnerFormula ownerFormula in _formula.WrapperFormula.InOwnerFormulas)
                {
                    if (Aborted)
                        return;
                    owners.Add(ownerFormula.FormulaOwner);
                }

                Max = owners.Count;

                // Elements, documents and viewpoints sort by their owning group's identifier, and
                // other owners by their own identifier. For example, two elements of group G sort
                // together, ahead of or behind a viewpoint depending on identifier order.
                Queue<IPropertyOwner> queue =
                    new Queue<IPropertyOwner>(owners.OrderBy(t =>
                    {
                        if (t is Element element) return element.OwnerGroup.Identifier;
                        if (t is Document document) return document.OwnerGroup.Identifier;
                        if (t is Viewpoint viewpoint) return viewpoint.OwnerGroup.Identifier;
                        return t.Identifier;
                    }));
                while (queue.Any())
                {
                    // Returning leaves the remaining owners unevaluated, and Current stays at the
                    // number already finished.
                    if (Aborted)
                        return;
                    IPropertyOwner owner = queue.Dequeue();
                    // The operation's wrapped formula is passed instead of null, which is what
                    // distinguishes this evaluation from the appointer-wide one.
                    Registry.PropertyOwnerBehavior.EvaluateFormulas(owner, _formula.WrapperFormula, true);
                    Current++;
                }
            }, _formula.WrapperFormula);
        }

        #endregion
    }
}
