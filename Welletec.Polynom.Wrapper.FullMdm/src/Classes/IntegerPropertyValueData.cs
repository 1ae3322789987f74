using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

#region User_code_V24

// Здесь вы можете дополнить класс своим кодом, включая реализацию своих собственных интерфейсов.
// Вы можете полностью удалить этот комментарий.
// У ВАС НЕ ДОЛЖНО БЫТЬ КОММЕНТАРИЕВ ДЛЯ ГЕНЕРАЦИИ В ФАЙЛЕ С "USER_CODE"

public class IntegerPropertyValueData : PropertyValueData, IIntegerPropertyValueData
{
	/// <summary>
	/// Kept with its concrete proxy type, because the base class only receives it as the base type
	/// and Value needs the integer proxy.
	/// </summary>
	private readonly IntegerPropertyValueProxy _proxy;

	public IntegerPropertyValueData(IntegerPropertyValueProxy proxy, bool needUseProxy, int hash, Guid signature)
		: base(proxy, needUseProxy, hash, signature)
	{
		_proxy = proxy;
	}

	/// <summary>
	/// Read-only, and read through the proxy on every access.
	/// </summary>
	public int Value
	{
		get { return _proxy.Value; }
	}
}
#endregion User_code_V24
