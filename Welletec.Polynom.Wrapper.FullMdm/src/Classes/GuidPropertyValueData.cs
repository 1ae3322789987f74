/*
 * Data container for a Guid property value, built around a proxy. The constructor passes the
 * proxy, a use-proxy flag, a hash and a Guid signature to the base, and keeps its own typed
 * reference to the proxy. Value reads the Guid from that proxy on every access.
 */
using System;
using Welletec.Polynom.Wrapper.FullMdm.Exceptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Представляет собой контейнер для объекта типа GuidPropertyValue_1_Data. 
    /// </summary>
	public class GuidPropertyValueData: PropertyValueData, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IGuidPropertyValueData
	{
		#region variables

		/// <summary>
		/// Holds the same proxy that the base receives, typed so that Value can read the Guid
		/// without a cast.
		/// </summary>
		private readonly GuidPropertyValueProxy _proxy;

		#endregion

		#region properties

		public System.Guid Value 
		{ 
			get
			{
				return _proxy.Value;
			} 
		}

		#endregion

		#region constructors

		/// <summary>
		/// The proxy is stored both in the base and here; needUseProxy, hash and signature are
		/// handled only by the base.
		/// </summary>
		public GuidPropertyValueData(GuidPropertyValueProxy proxy, bool needUseProxy, int hash, System.Guid signature) : base(proxy, needUseProxy, hash, signature)
		{
			_proxy = proxy;
		}

		#endregion
	}
}
