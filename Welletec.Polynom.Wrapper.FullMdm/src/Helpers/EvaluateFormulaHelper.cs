using Welletec.Polynom.Engine.Extensions;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using IFormulaAppointer = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaAppointer;
using IPropertyOwner = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner;

namespace Welletec.Polynom.Wrapper.FullMdm.Helpers;

/// <summary>
/// Класс-помощник отправки задачи на вычисление формул
/// </summary>
public static class EvaluateFormulaHelper
{
	/// <summary>
	/// Рекурсивно определяет владельцев формулы.
	/// </summary>
	/// <param name="registry">Регистратор FullMdm</param>
	/// <param name="asyncOperation">Асинхронная операция, рекурсивно обрабатывающая задачу</param>
	/// <param name="formulaAppointer">Формулы, назначенные на владельца</param>
	/// <param name="owners">Владельцы формул</param>
	/// <param name="includeDirectOwners">Флаг для указания необходимости получения владельцев с собственными формулами</param>
	public static void RecursiveGetOwners(
		IFullMdmRegistry registry,
		IAsyncOperation asyncOperation,
		IFormulaAppointer formulaAppointer,
		ISet<IPropertyOwner> owners,
		bool includeDirectOwners)
	{
		//раскрываем саб-формулы
		foreach (var subAppointer in formulaAppointer.SubFormulaAppointers)
		{
			// Abort is checked before each sub-appointer, so a cancelled run returns with owners
			// only partly filled; callers cannot treat the set as complete after an abort.
			if (asyncOperation.Aborted)
			{
				return;
			}
			// Sub-appointers are handled first and share the same owners set, so duplicates across
			// levels collapse in the set.
			RecursiveGetOwners(registry,
				asyncOperation,
				subAppointer,
				owners,
				includeDirectOwners);
		}

		// Only the contracts targeted by these formulas matter; an owner is kept when it realizes
		// or auto-appoints one of them.
		var formulas = formulaAppointer.AllAppointedFormulas;

		//получаем техническое описание того, что используется в формуле
		var formulaConcepts = new HashSet<IModelObject>(
			formulas.Select(t => t.FormulaTargetQualifier.Contract).Distinct());
		// Owners are processed in batches of 100, so a large appointment fetches role data batch
		// by batch and abort is honoured between batches.
		var appointedOwners = formulaAppointer.GetFormulaAppointedOwners();
		
		//получаем владельцев, на которых назначена формула
		foreach (var ownerGroup in appointedOwners.SplitSequence(100))
		{
			if (asyncOperation.Aborted)
			{
				return;
			}
			//проверяем типы владельцев
			foreach (var ownersInTypeGroup in ownerGroup.GroupBy(t => t.TypeId))
			{
				// Role data is fetched per classifier in bulk before RealizedContracts,
				// AutoAppointedConcepts and OwnerFormulaData are read below; owners whose type has
				// no classifier are still checked, without the prefetch.
				if (registry.CoreObjectManager.ModelManager.TryGetClassifier(ownersInTypeGroup.Key, out var runtimeClassifier))
				{
					var roleToFetch = (IRunTimeRole)runtimeClassifier["ContractRealizationData"];
					registry.PropertiesModelRegistry.FetchRoleObjects(ownersInTypeGroup, roleToFetch);

					roleToFetch = (IRunTimeRole)runtimeClassifier["OwnerFormulaData"];
					registry.PropertiesModelRegistry.FetchRoleObjects(ownersInTypeGroup, roleToFetch);

					asyncOperation.OnSwitch();
				}
			}

			// The filter must run after the fetch above, as it reads the fetched contract and
			// formula data.
			var formulaOwners = ownerGroup.Where(ownerObject => ownerObject.RealizedContracts.Any(t => formulaConcepts.Contains(t)) ||
			                                                    ownerObject.AutoAppointedConcepts.Any(t => formulaConcepts.Contains(t))).ToList();
			//получаем владельцев с собственными формулами
			if (includeDirectOwners)
			{
				// Owners with their own formulas may also match the contract filter; the set
				// removes the duplicates.
				formulaOwners.AddRange(ownerGroup.Where(t => t.OwnerFormulaData.Any()));
			}
            
			//добавляем владельцев в список
			foreach (var propOwner in formulaOwners)
			{
				owners.Add(propOwner);
			}
		}
	}
}
