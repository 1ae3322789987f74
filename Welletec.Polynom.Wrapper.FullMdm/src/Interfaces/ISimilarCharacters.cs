using System;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Storage.Extensions.Model.SimilarCharacters;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	/// <summary>
	/// Похожие символы.
	/// </summary>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface ISimilarCharacters : IApiObject
	{
		/// <summary>
		/// Символ в оригинальной строке.
		/// </summary>
		[MetaMemberType(MemberTypes.Attribute)]
		char SourceSymbol { get; set; }

		/// <summary>
		/// Похожий символ.
		/// </summary>
		[MetaMemberType(MemberTypes.Attribute)]
		char SimilarSymbol { get; set; }

		/// <summary>
		/// Объект обёртки.
		/// </summary>
		Welletec.Polynom.Wrapper.Storage.Extensions.Model.SimilarCharacters.ISimilarCharacters WrapperSimilarCharacters { get; }
	}
}
