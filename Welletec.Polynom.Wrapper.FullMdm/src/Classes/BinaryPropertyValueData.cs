/*
 * Exposes a binary property value proxy's size and bytes as plain data, on top of the proxy, hash
 * and signature that PropertyValueData handles.
 */
namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

using System;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

public class BinaryPropertyValueData : PropertyValueData, IBinaryPropertyValueData
{
    private readonly Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.BinaryPropertyValueProxy _proxy;

    public BinaryPropertyValueData(Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.BinaryPropertyValueProxy proxy, bool needUseProxy, int hash, Guid signature) :
        base(proxy, needUseProxy, hash, signature)
    {
        _proxy = proxy;
    }

    public int Size => _proxy.Size;

    public byte[] Value => _proxy.Value;

    /// <summary>
    /// Decided by Size alone, not by inspecting Value.
    /// </summary>
    public bool IsEmpty => _proxy.Size == 0;

    public void Dispose()
    {
    }
}
