// Stand-in for the catalogue engine: an option of an operation a search condition compares with. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common
{
    public class ComparisonOption
    {
        public ComparisonOption(int value, string name)
        {
            Value = value;
            Name = name;
        }

        /// <summary> The flag of the option. </summary>
        public int Value { get; }

        public string Name { get; }
    }
}
