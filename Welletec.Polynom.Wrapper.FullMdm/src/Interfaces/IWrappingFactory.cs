namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces;

/// <summary>
/// Представляет фабрику по созданию оболочек объекта.
/// </summary>
public interface IWrappingFactory
{
	/// <summary>
	/// Создает оболочку объекта.
	/// </summary>
	/// <returns>Оболочка объекта.</returns>
	object Create(object source);
}
