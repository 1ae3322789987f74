// ReSharper disable once CheckNamespace
namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;

    /// <summary>
    /// Full-text index API object: callers can check whether it is loaded and search it by text,
    /// receiving a property owner scope.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IFullTextIndex : IApiObject
    {
        bool CheckIsLoaded();

        IPropertyOwnerScope Search(string searchText);
    }
}
