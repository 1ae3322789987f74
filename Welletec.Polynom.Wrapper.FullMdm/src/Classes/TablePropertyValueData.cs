/*
 * Holds a TablePropertyValueProxy and reads the table cells and column data from it on each
 * access, in addition to what the PropertyValueData base receives from the same proxy.
 */
using System;
using Welletec.Polynom.Common.Values;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    public class TablePropertyValueData : PropertyValueData, ITablePropertyValueData
    {
        private readonly TablePropertyValueProxy _proxy;

        public IAbstractValue[][] Value => _proxy.Value;

        /// <summary>
        /// The explicit array cast throws InvalidCastException when the proxy's array type is not
        /// compatible; a null Columns array casts to null.
        /// </summary>
        public ITablePropertyValueColumnData[] ColumnDatas => (ITablePropertyValueColumnData[])_proxy.Columns;
        public TablePropertyValueData(TablePropertyValueProxy proxy, bool needUseProxy, int hash, Guid signature) : base(proxy, needUseProxy, hash, signature)
        {
           _proxy = proxy;
        }
    }
}
