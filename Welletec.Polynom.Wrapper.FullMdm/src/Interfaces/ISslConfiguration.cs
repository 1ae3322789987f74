using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.Security.Extensions.Model.ExternalAuthorizations;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	/// <summary>
	/// Конфигурация SSL-авторизации.
	/// </summary>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface ISslConfiguration : IApiObject
	{
		/// <summary>
		/// Путь к сертификату.
		/// </summary>
		[MetaMemberType(MemberTypes.Attribute)]
		string CertificatePath { get; set; }

		/// <summary>
		/// Пароль к сертификату.
		/// </summary>
		[MetaMemberType(MemberTypes.Attribute)]
		string CertificatePassphrase { get; set; }

		/// <summary>
		/// Значение, используемое для проверки имени сервера в сертификате.
		/// </summary>
		[MetaMemberType(MemberTypes.Attribute)]
		string ServerName { get; set; }

		/// <summary>
		/// Игнорировать ошибки цепочек удаленного сертификата.
		/// </summary>
		[MetaMemberType(MemberTypes.Attribute)]
		bool IgnoreRemoteCertificateChainErrors { get; set; }

		/// <summary>
		/// Объект обёртки.
		/// </summary>
		Welletec.Polynom.Wrapper.Security.Extensions.Model.ExternalAuthorizations.ISslConfiguration WrapperSslConfiguration { get; }
	}
}
