// Stand-in for the catalogue engine: IUserOptionsForRestrictedList, the user options for restricted list contract of the property model (Security). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.RestrictedLists;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Security
{
    public interface IUserOptionsForRestrictedList : IModelObject
    {
        bool IsEnabled { get; set; }

        bool IsMandatory { get; }

        IRestrictedList RestrictedList { get; }
    }
}
