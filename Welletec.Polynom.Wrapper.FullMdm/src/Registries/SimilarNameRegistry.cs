using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Registries
{
    /// <summary>
    /// Реестр схожих имен: имя проверяет ядро хранилища по своей таблице схожих символов.
    /// </summary>
    internal class SimilarNameRegistry : ISimilarNameRegistry
    {
        private readonly IFullMdmRegistry _registry;

        public SimilarNameRegistry(IFullMdmRegistry registry)
        {
            _registry = registry;
        }

        /// <inheritdoc />
        public bool CheckSimilarName(IPropertyOwner propertyOwner, string name)
        {
            return _registry.StorageModelRegistry.CheckSimilarName(propertyOwner.WrapperPropertyOwner, name);
        }
    }
}
