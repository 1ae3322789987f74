using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces;
/// <summary>
/// Таблица 2D точек зрения конструктора объектов классификатора.
/// </summary>
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
public interface IViewpoint2dFactoryTable : IViewpointFactoryTable
{
}
