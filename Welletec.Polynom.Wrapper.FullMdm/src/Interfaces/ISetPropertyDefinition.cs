using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Set;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	/// <summary>
	/// Определение множества.
	/// </summary>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface ISetPropertyDefinition : ISimpleRowPropertyDefinition
	{
		/// <summary>
		/// Возвращает value из определения свойства.
		/// </summary>
		new IModelCollection<ISetPropertyDefinitionItem> Items { get; }

		/// <summary>
		/// Объект обёртки.
		/// </summary>
		Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Set.ISetPropertyDefinition WrapperSetPropertyDefinition { get; }

		/// <summary>
		/// Метод для добавления нового значения.
		/// </summary>
		/// <param name="item">Строковое значение, которое необходимо добавить.</param>
		/// <remarks>
		/// Должен использоваться под транзакцией, с обработкой ошибок.
		/// </remarks>
		/// <exception cref="System.InvalidOperationException">
		/// Если мы используем этот метод вне транзакции
		/// </exception>
		/// <exception cref="System.ArgumentException">
		/// Если значение уже существует
		/// </exception>
		new ISetPropertyDefinitionItem AddItem(string item);
		/// <summary>
		/// Метод для присваивания значения свойства.
		/// </summary>
		/// <param name="owner">Объект-владелец значения.</param>
		/// <param name="contract">Контракт, в котором будет доступно значение свойства.</param>
		/// <param name="value">Присваиваемое значение.</param>
		/// <remarks>
		/// Должен использоваться под транзакцией, с обработкой ошибок.
		/// <para>Метод доступен, если у владельца значений допустимо создание значений, а у роли есть необходимые права.</para>
		/// </remarks>
		/// <exception cref="System.InvalidOperationException">
		/// Если для данного владельца - определения уже есть значение
		/// <br/>
		/// Если мы используем этот метод вне транзакции
		/// </exception>
		/// <exception cref="System.ArgumentException">
		/// Если данное значение нельзя присвоить определению
		/// </exception>
		ISetPropertyValue AssignSetPropertyValue(IPropertyValueOwner owner, IContract contract, System.Collections.Generic.ISet<string> value);

		/// <summary>
		/// Присваивает пользовательское значение выбранному определению свойства.
		/// </summary>
		/// <param name="wideOperation">Операция, в рамках которой происходит присваивание значения.</param>
		/// <param name="owner">Объект-владелец значения.</param>
		/// <param name="contract">Контракт, в котором будет доступно значение свойства.</param>
		/// <param name="value">Присваиваемое значение.</param>
		void AssignSetPropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner, IContract contract, System.Collections.Generic.ISet<string> value);

		/// <summary>
		/// Метод для присваивания значения свойства.
		/// </summary>
		/// <param name="owner">Объект-владелец значения.</param>
		/// <param name="contract">Контракт, в котором будет доступно значение свойства.</param>
		/// <param name="data">Данные для присваивания.</param>
		/// <remarks>
		/// Должен использоваться под транзакцией, с обработкой ошибок.
		/// <para>Метод доступен, если у владельца значений допустимо создание значений, а у роли есть необходимые права.</para>
		/// </remarks>
		/// <exception cref="System.InvalidOperationException">
		/// Если для данного владельца - определения уже есть значение
		/// <br/>
		/// Если мы используем этот метод вне транзакции
		/// </exception>
		/// <exception cref="System.ArgumentException">
		/// Если данное значение нельзя присвоить определению
		/// </exception>
		ISetPropertyValue AssignSetPropertyValue(IPropertyValueOwner owner, IContract contract, ISetPropertyValueData data);

		/// <summary>
		/// Метод, создающий данные для присваивания значения множества свойства.
		/// </summary>
		/// <param name="value">Значение, которое будет в данных.</param>
		ISetPropertyValueData CreateSetPropertyValueData(System.Collections.Generic.ISet<string> value);
	}
}
