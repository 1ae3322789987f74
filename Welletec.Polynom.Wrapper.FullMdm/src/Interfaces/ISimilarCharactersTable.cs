using System;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Storage.Extensions.Model.SimilarCharacters;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	/// <summary>
	/// Таблица похожих символов.
	/// </summary>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface ISimilarCharactersTable : IApiObject
	{
		/// <summary>
		/// Список похожих символов.
		/// </summary>
		IModelCollection<ISimilarCharacters> SimilarCharactersItems { get; }

		/// <summary>
		/// Нужно ли использовать таблицу при обработке строк.
		/// </summary>
		[MetaMemberType(MemberTypes.Attribute)]
		bool UseTable { get; set;  }

		/// <summary>
		/// Объект обёртки.
		/// </summary>
		Welletec.Polynom.Wrapper.Storage.Extensions.Model.SimilarCharacters.ISimilarCharactersTable WrapperSimilarCharactersTable { get; }

		/// <summary>
		/// Добавляет в поиск схожие символы.
		/// </summary>
		/// <param name="source">Оригинальный символ.</param>
		/// <param name="similar">Похожий символ.</param>
		void AddSimilarCharacters(char source, char similar);

		/// <summary>
		/// Удаляет символ из таблицы похожих символов.
		/// </summary>
		/// <param name="source">Оригинальный символ.</param>
		void DeleteSimilarCharacters(char source);
	}
}
