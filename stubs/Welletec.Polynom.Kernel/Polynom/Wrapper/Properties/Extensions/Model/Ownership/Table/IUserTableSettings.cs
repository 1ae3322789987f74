// Stand-in for the catalogue engine: IUserTableSettings, the user table settings contract of the property model (Ownership.Table). Not the real engine.
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table
{
    public interface IUserTableSettings : IIdentificable, ITableSettingsBase, IPublisher
    {
        IStructureItemWithTableSettings StructureItem { get; }
    }
}
