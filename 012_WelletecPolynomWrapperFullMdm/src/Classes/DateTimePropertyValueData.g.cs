using System;
using Welletec.Polynom.Common;
using Welletec.Polynom.Common.EventLog;
using Welletec.Polynom.Common.Extensions;
using Welletec.Polynom.Common.Protocols.Reader;
using Welletec.Polynom.Common.Protocols.Writer;
using Welletec.Polynom.Common.Protocols.PresetProtocolFiles;
using Welletec.Polynom.Common.Serialization;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Common.Threading;
using Welletec.Polynom.Common.Values;
using Welletec.Polynom.Common.Values.ServerProperties;
using Welletec.Polynom.Tools.Queries;
using Welletec.Polynom.Tools.Effectors;
using Welletec.Polynom.Engine.Core;
using Welletec.Polynom.Engine.Common;
using Welletec.Polynom.Engine.Concurrency;
using Welletec.Polynom.Engine.DataLayer;
using Welletec.Polynom.Engine.Services;
using Welletec.Polynom.Engine.Orm;
using Welletec.Polynom.Engine.Security;
using Welletec.Polynom.Engine.Runtimemodel.DataStructs;
using Welletec.Polynom.Engine.Runtimemodel.MetaInformation;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Security;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.EventLog;
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;
using Welletec.Polynom.Wrapper.Notifications.Extensions.Notifications;
using Welletec.Polynom.Wrapper.Notifications.Extensions.Notifications.Serialization;
using Welletec.Polynom.Wrapper.Security.Extensions.Security;
using Welletec.Polynom.Wrapper.Security.Extensions.Security.Protocols;
using Welletec.Polynom.Wrapper.Security.Extensions.Security.Serialization;
using Welletec.Polynom.Wrapper.Storage.Extensions.ExportImport;
using Welletec.Polynom.Wrapper.Storage.Extensions.Model;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model.Serialization;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Common.Values;
using Welletec.Polynom.Common.Values.DateTime;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation;
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Exceptions;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Subscriptions;
using Welletec.Polynom.Common.Values;
using Welletec.Polynom.Common.Values.DateTime;
using Welletec.Polynom.Wrapper.FullMdm.Client.Tracking;
using Welletec.Polynom.Wrapper.FullMdm.Classes;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Serialization;
using Welletec.Polynom.Wrapper.FullMdm.Serialization.Converters;
using Welletec.Polynom.Wrapper.FullMdm.Serialization.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Serialization.JsonNodes;
namespace Welletec.Polynom.Wrapper.FullMdm.Classes;
/// <summary>
/// Значение глобального свойства типа данных "Дата/время" для передачи между клиентом и сервером.
/// </summary>
public class DateTimePropertyValueData: PropertyValueData, IDateTimePropertyValueData
{
    #region Конструкторы
    public DateTimePropertyValueData(DateTimePropertyValueProxy proxy, bool needUseProxy, int hash, Guid signature) : base(proxy, needUseProxy, hash, signature)
    {
        _proxy = proxy;
    }
    #endregion

    #region Свойства

    public DateTime Value => _proxy.Value;
    public bool UseTime => _proxy.UseTime;
    #endregion

    private readonly DateTimePropertyValueProxy _proxy;
}
