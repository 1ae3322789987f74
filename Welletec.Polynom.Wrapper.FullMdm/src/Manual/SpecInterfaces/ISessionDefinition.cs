using System;
using Welletec.Polynom.Tools.Config;

namespace Welletec.Polynom.Wrapper.FullMdm.Manual.SpecInterfaces;

/// <summary>
/// Представляет описание сеанса.
/// </summary>
public interface ISessionDefinition
{
	/// <summary>
	/// Уникальный идентификатор хранилища.
	/// </summary>
	public Guid StorageId { get; set; }

	/// <summary>
	/// Отображаемое имя.
	/// </summary>
	public string DisplayName { get; set; }

	/// <summary>
	/// Имя сервиса.
	/// </summary>
	public string ServiceName { get; set; }

	/// <summary>
	/// Данные подключения к хранилищу.
	/// </summary>
	public ConnectionDto Connection { get; set; }

	/// <summary>
	/// Данные пользовательской конфигурации.
	/// </summary>
	public byte[] CustomConfiguration { get; set; }

	/// <summary>
	/// Создает копию описания сеанса.
	/// </summary>
	/// <returns>Копия описания сеанса.</returns>
	ISessionDefinition Clone();
}
