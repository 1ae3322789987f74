/*
 * Declares a group of event log records. It holds its event records directly, holds child groups
 * of the timed kind, and exposes the wrapper group from the EventLogRecords model.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IRecordsGroup: IApiObject, IApiEntity, System.ComponentModel.INotifyPropertyChanged, Welletec.Polynom.Common.Subscriptions.IPublisher, Welletec.Polynom.Common.Subscriptions.ISubscriptionMember, Welletec.Polynom.Engine.Common.Interfaces.IIdentificable
    {
        Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<ITimedRecordsGroup> Children { get; }

        Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<IEventRecord> EventRecords { get; }

        Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.IRecordsGroup WrapperRecordsGroup { get; }
    }
}
