// Stand-in for the catalogue engine: a member of a group. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization
{
    public interface IBaseGroupMember
    {
        /// <summary> The group the object is in. </summary>
        IBaseGroup OwnerBaseGroup { get; }
    }
}
