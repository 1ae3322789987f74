using System;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	/// <summary>
	/// Подгруппа групп журналирования, содержащая группы операций.
	/// </summary>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface ISessionRecordsGroup : ITimedRecordsGroup, IDeleteableApiObject
	{
		/// <summary>
		/// Коллекция групп журналирования запущенных транзакций.
		/// </summary>
		IModelCollection<ITransactionRecordsGroup> TransactionRecordsGroups { get; }

		/// <summary>
		/// Результат работы сессии.
		/// </summary>
		[MetaMemberType(MemberTypes.Attribute)]
		SessionRecordsGroupResult SessionResult { get; }

		/// <summary>
		/// Пользователь, под которым создавалась сессия.
		/// </summary>
		[MetaMemberType(MemberTypes.Role)]
		IUser User { get; }

		/// <summary>
		/// Название модуля, из которого была создана сессия.
		/// </summary>
		[MetaMemberType(MemberTypes.Attribute)]
		string ModuleName { get; }

		/// <summary>
		/// Имя машины, с которой была создана сессия.
		/// </summary>
		[MetaMemberType(MemberTypes.Attribute)]
		string MachineName { get; }

		/// <summary>
		/// Объект обёртки.
		/// </summary>
		Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.ISessionRecordsGroup WrapperSessionRecordsGroup { get; }
	}
}
