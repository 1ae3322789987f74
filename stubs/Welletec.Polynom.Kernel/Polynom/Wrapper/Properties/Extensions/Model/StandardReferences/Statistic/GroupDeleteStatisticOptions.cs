// Stand-in for the catalogue engine: GroupDeleteStatisticOptions, the group delete statistic options values of the property model (StandardReferences.Statistic). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.Statistic
{
    public enum GroupDeleteStatisticOptions
    {
        Default
    }
}
