using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	/// <summary>
	/// Определения свойств, представляющие собой простой список значений. Например, определение свойств 'Единица Измерения', 'Странy' и т. д.
	/// </summary>
	/// <remarks>
	/// <para>Обязанности:</para>
	/// <list type="bullet">
	/// <item>
	/// Операции, связанные с группой абстрактного наследника определения свойств.
	/// </item>
	/// <item>
	/// Добавление и удаление из шаблона вычисления строкового значения для определения свойств.
	/// </item>
	/// <item>
	/// Добавление и удаление значений для определения свойств.
	/// </item>
	/// </list>
	/// <para>Констрейнты:</para>
	/// <list type="bullet">
	/// <item>
	/// Тип данных значения может быть только элементарным типом (от 'Целочисленный 32' до 'Строковый переменный случай нечувствительный').
	/// </item>
	/// <item>
	/// Все значения одного определения свойств обязаны быть одного типа данных.
	/// </item>
	/// <item>
	/// Для каждого контракта владельца значения позволяется создание значений определения свойств.
	/// </item>
	/// </list>
	/// </remarks>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface ISimpleRowPropertyDefinition : IRowPropertyDefinition
	{
		/// <summary>
		/// Получить значения из определения свойства.
		/// </summary>
		IModelCollection<ISimpleRowPropertyDefinitionItem> Items { get; }

		/// <summary>
		/// Объект обёртки.
		/// </summary>
		Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.ISimpleRowPropertyDefinition WrapperSimpleRowPropertyDefinition { get; }

		/// <summary>
		/// Проверяет, есть ли текст в списке item
		/// </summary>
		/// <param name="item">Текст, который нужно проверить</param>
		/// <returns>True, если текст IsDeleted = false или false, если иначе</returns>
		/// <remarks>
		/// Должен использоваться без транзакции, либо под транзакцией.
		/// </remarks>
		bool Contains(string item);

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
		ISimpleRowPropertyDefinitionItem AddItem(string item);

		/// <summary>
		/// Метод для удаления значения.
		/// </summary>
		/// <param name="item">Строковое значение, которое необходимо удалить.</param>
		/// <remarks>
		/// Должен использоваться под транзакцией, с обработкой ошибок.
		/// <para>Для каждого найденного значения, попадающего в текущую область владения, будет возбуждено BeforeValueDelete событие владельца.</para>
		/// <para>Шаблон вычислений свойства, если он указан, далее не вычисляется.</para>
		/// </remarks>
		/// <exception cref="System.InvalidOperationException">
		/// Если значение свойства находится за пределами области видимости
		/// <br/>
		/// Если мы используем этот метод вне транзакции
		/// </exception>
		bool RemoveItem(string item);
	}
}
