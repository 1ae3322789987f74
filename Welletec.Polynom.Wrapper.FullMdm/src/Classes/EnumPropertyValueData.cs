/*
 * Exposes the value of an enum property by reading through an EnumPropertyValueProxy. The proxy
 * goes to the base PropertyValueData together with the use-proxy flag, hash and signature, and is
 * also kept here with its own type so that Value can reach the proxy's Item.
 */
#region

using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

#endregion

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

public class EnumPropertyValueData :
    PropertyValueData,
    IEnumPropertyValueData
{
    #region Constructors

    public EnumPropertyValueData(
        EnumPropertyValueProxy proxy,
        bool needUseProxy,
        int hash,
        Guid signature)
        : base(proxy, needUseProxy, hash, signature)
    {
        _proxy = proxy;
    }

    #endregion

    #region Variables

    private readonly EnumPropertyValueProxy _proxy;

    #endregion

    #region Properties

    public string Value
    {
        get { return _proxy.Item.Value; }
    }

    #endregion
}
