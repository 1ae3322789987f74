// Stand-in for the catalogue engine: DocumentGroupDeleteStatisticOptions, what the statistic of deleting a document group takes in. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model
{
    public enum DocumentGroupDeleteStatisticOptions
    {
        Default = 0
    }
}
