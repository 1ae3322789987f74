using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces;

/// <summary>
/// Владелец групп точек зрения.
/// </summary>
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
public interface IViewpointGroupOwner : IBaseGroupOwner
{
	/// <summary>
	/// Дочерние группы точек зрения.
	/// </summary>
	IModelCollection<IViewpointGroup> ViewpointGroups { get; }

	/// <summary>
	/// Представление класса в слое <see cref="IViewpointGroupOwner"/> для обращения к его статическим членам.
	/// </summary>
	/// <remarks>
	/// Не является частью MDM интерфейса.
	/// Используется для корректной работы статического интерфейса <see cref="IViewpointGroupOwner"/>. 
	/// </remarks>
	Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints.IViewpointGroupOwner WrapperViewpointGroupOwner { get; }
}
