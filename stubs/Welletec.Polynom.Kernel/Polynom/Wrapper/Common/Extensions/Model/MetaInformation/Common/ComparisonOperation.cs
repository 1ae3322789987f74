// Stand-in for the catalogue engine: an operation a search condition can compare with, with its options. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common
{
    public class ComparisonOperation
    {
        public ComparisonOperation(int value, string name, IEnumerable<ComparisonOption> options)
        {
            Value = value;
            Name = name;
            Options = options.ToList();
        }

        /// <summary> The code of the operation. </summary>
        public int Value { get; }

        public string Name { get; }

        public IReadOnlyList<ComparisonOption> Options { get; }
    }
}
