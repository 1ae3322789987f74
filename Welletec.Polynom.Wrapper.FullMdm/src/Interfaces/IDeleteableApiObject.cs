using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{	
	/// <summary>
	/// Удаляемый объект в БД. 
	/// </summary>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface IDeleteableApiObject : IApiObject
	{
		#region Методы доступа к Wrapper'у

		/// <summary>
		/// Обертка над объектом.
		/// </summary>
		IDeleteable WrapperDeleteableApiObject { get; }

		/// <summary>
		/// Удаление объекта, запись в историю применения команд. 
		/// </summary>
		void Delete();
		#endregion
	}
}
