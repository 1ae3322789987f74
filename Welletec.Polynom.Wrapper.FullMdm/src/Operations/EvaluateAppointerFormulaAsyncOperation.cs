/*
 * Evaluates formulas on every property owner reachable from one formula appointer, and reports
 * progress through Current and Max. Execute first gathers the owners into a set with
 * EvaluateFormulaHelper.RecursiveGetOwners and sets Max to their count. It then evaluates them one
 * at a time in a fixed sort order, checking Aborted before each owner. When GetLogger finds a
 * logger and the wrapped appointer is an IBaseGroup, the loop runs inside the logger's
 * recursive-evaluation call; otherwise the same loop runs directly. An abort is raised as
 * OperationAbortedException and caught at the end, so an aborted run finishes without an error.
 */
using System.Collections.Generic;
using System.Linq;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.FullMdm.Classes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Operations.Exceptions;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Element = Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IElement;
using Document = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IDocument;
using Viewpoint = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints.IViewpoint;
using IBaseGroup = Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroup;
using IPropertyOwner = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner;

namespace Welletec.Polynom.Wrapper.FullMdm.Operations
{
    /// <summary>
    /// Асинхронная операция вычисления выражения свойства
    /// </summary>
    public class EvaluateAppointerFormulaAsyncOperation : AsyncOperation<IFormulaAppointer>
    {
        #region Fields

        /// <summary>
        /// Привязка, на которой необходимо вычислить формулы
        /// </summary>
        private readonly IFormulaAppointer _formulaAppointer;
        
        #endregion

        #region Constructors
        
        /// <summary>
        /// инициализация экземпляра класса <see cref="EvaluateAppointerFormulaAsyncOperation"/>
        /// </summary>
        /// <param name="formulaAppointer">Привязка, на которой необходимо вычислить формулы</param>
        /// <param name="subscriptionsManager">менеджер подписок</param>
        /// <param name="objectIdMapper">Маппер идентификаторов</param>
        /// <param name="registry">Мини логическая модель</param>
        public EvaluateAppointerFormulaAsyncOperation(IFormulaAppointer formulaAppointer,
            ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper,
            IFullMdmRegistry registry)
            : base(ObjectType.EvaluateAppointerFormulaAsyncOperation, subscriptionsManager, objectIdMapper, registry)
        {
            _formulaAppointer = formulaAppointer;
        }
        
        #endregion
        
        #region Public methods

        /// <summary>
        /// Выполнить операцию
        /// </summary>
        public override void Execute()
        {
            // Progress is reset before the owners are collected, and Max is only known after
            // collection, so until then Current is 0 with an older Max.
            Current = 0;
            // A set means an owner reached through several paths in the appointer's hierarchy is
            // evaluated only once.
            HashSet<IPropertyOwner> owners = new HashSet<IPropertyOwner>();
            IBaseGroupLogger logger = GetLogger();
            // The helper fills the set in place. The last argument is true here, while the
            // per-formula operation passes false.
            EvaluateFormulaHelper.RecursiveGetOwners(Registry, this, _formulaAppointer.WrapperFormulaAppointer, owners, true);
            Max = owners.Count;
            try
            {
                // Both conditions are needed for the logged path; if either fails, the else branch
                // runs the identical loop without logging.
                if (logger != null && _formulaAppointer.WrapperFormulaAppointer is IBaseGroup group)
                {
                    logger.LogRecursivePropertiesEvaluating(() =>
                    {
                        // Elements, documents and viewpoints sort by their owning group's
                        // identifier, so owners of one group are evaluated next to each other; any
                        // other owner sorts by its own identifier. OrderBy is stable, so ties keep
                        // the set's enumeration order.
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
                            // Throwing rather than returning lets the abort leave the logger's
                            // callback and reach the catch below.
                            if (Aborted)
                                throw new OperationAbortedException();
                            IPropertyOwner owner = queue.Dequeue();
                            // Passes null for the formula argument, where
                            // EvaluateFormulaAsyncOperation passes its specific formula.
                            Registry.PropertyOwnerBehavior.EvaluateFormulas(owner, null, true);
                            // Incremented only after an owner is evaluated, so Current equals Max
                            // only when every owner has been processed.
                            Current++;
                        }
                    }, group);
                }
                else
                {
                    {
                        // Same ordering and evaluation as the logged branch, used when there is no
                        // logger or the appointer is not a group.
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
                            if (Aborted)
                                throw new OperationAbortedException();
                            IPropertyOwner owner = queue.Dequeue();
                            Registry.PropertyOwnerBehavior.EvaluateFormulas(owner, null, true);
                            Current++;
                        }
                    }
                }
            }
            catch (OperationAbortedException) { }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Получить логгер привязки
        /// </summary>
        private IBaseGroupLogger GetLogger()
        {
            // Yields null when the appointer is not a BaseGroup or has no logger, which sends
            // Execute down the unlogged branch.
            return (_formulaAppointer as BaseGroup)?.Logger;
        }
        
        #endregion
    }
}
