// Stand-in for the catalogue engine: IRestrictedListUserOptions, the restricted list user options contract of the property model (Security). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Security
{
    public interface IRestrictedListUserOptions : IModelObject
    {
        IModelCollection<IUserOptionsForRestrictedList> UserOptionsForRestrictedLists { get; }

        bool IsSuitableForAllRestrictedLists { get; set; }

        bool IsWithoutAllRestrictedLists { get; set; }

    }
}
