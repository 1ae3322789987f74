namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces;

/// <summary>
/// Интерфейс для деталезированной операции.
/// </summary>
public interface IWideOperation
{
	/// <summary>
	/// Выполнить операцию.
	/// </summary>
	void Run();
}
