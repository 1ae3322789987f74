using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	/// <summary>
    /// Представляет объект, обладающий циф. кодом, уникальным в рамках ProductCode
    /// Коды должны быть уникальными в пределах одного FolderParent
    ///</summary>

	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public partial interface ICodeableApiObject : IApiObject
	{
    	/// <summary>
		///Необязательный цифровой код
		///</summary>   
		string Code {get;set;}

		/// <summary>
		///Обертывает CodeableApiObject
		///</summary>         
		new Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.ICodeableApiObject WrapperCodeableApiObject {get;}
	}
}
