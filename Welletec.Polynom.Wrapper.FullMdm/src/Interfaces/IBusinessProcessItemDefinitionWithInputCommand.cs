using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public partial interface IBusinessProcessItemDefinitionWithInputCommand : IApiObject
	{

    	/// <summary>
		///Статус, который будет установлен при создании ассоциированной входящей команды
		///</summary>   
		Welletec.Polynom.Wrapper.FullMdm.Enums.TicketStatus InputStatusValue {get;}

    	/// <summary>
		///Имя входящей команды, которая будет создана после завершения текущей задачи
		///</summary>   
		string InputCommandName {get;}

    	/// <summary>
		///Id иконки входящей команды, которая будет создана после завершения текущей задачи
		///</summary>   
		int InputCommandIconCode {get;}

    	/// <summary>
		///Текст события, которое будет создано после завершения текущей задачи
		///</summary>   
		string InputEventHeaderFoundation {get;}

    	/// <summary>
		///Заголовок оповещения, которое будет создано после завершения текущей задачи
		///</summary>   
		string InputNotificationHeader {get;}
	}
}
