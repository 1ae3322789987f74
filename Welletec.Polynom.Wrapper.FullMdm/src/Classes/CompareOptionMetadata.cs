using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// An option of a compare operation (a flag of the comparison options of a property type).
    /// </summary>
    public class CompareOptionMetadata : ICompareOptionMetadata
    {
        public CompareOptionMetadata(ICompareOperationMetadata compareOperationMetadata, int option, string displayName)
        {
            CompareOperationMetadata = compareOperationMetadata;
            Option = option;
            DisplayName = displayName;
        }

        public ICompareOperationMetadata CompareOperationMetadata { get; set; }

        public int Option { get; }

        public string DisplayName { get; }
    }
}
