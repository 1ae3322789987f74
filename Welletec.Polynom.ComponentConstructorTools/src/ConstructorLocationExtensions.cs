using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.ComponentConstructorTools
{
    public static class ConstructorLocationExtensions
    {
        /// <summary>
        /// Возвращает строку расположения в конструкторе компонентов (расположение в фабрике элементов),
        /// или null, если объект создан не конструктором.
        /// </summary>
        public static string GetConstructorLocationString(this IAbleToHaveElementFactoryLocation owner)
        {
            return owner.GetElementFactoryLocation();
        }
    }
}
