using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Registries
{
    /// <summary>
    /// Реестр схожих имен.
    /// </summary>
    public interface ISimilarNameRegistry
    {
        /// <summary>
        /// Проверяет наличие имени по ядру в Контейнере.
        /// </summary>
        /// <param name="propertyOwner">Владелец свойства</param>
        /// <param name="name">Имя</param>
        bool CheckSimilarName(IPropertyOwner propertyOwner, string name);
    }
}
