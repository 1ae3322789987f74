// Stand-in for the catalogue engine: a group of the wrapper model. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization
{
    public interface IBaseGroup : IModelObject, IAbleToHaveId, IAbleToHaveChangeableName, IAbleToHaveDescription, IBaseGroupOwner
    {
        /// <summary> The catalogue the group is in. </summary>
        IBaseCatalog BaseCatalog { get; }

        /// <summary> The group the group is in, or null at the top. </summary>
        IBaseGroup BaseParentGroup { get; }

        /// <summary> The groups the group is in, the nearest first. </summary>
        IEnumerable<IBaseGroup> AllParentNodes { get; }

        /// <summary> Whether the group may be moved into <paramref name="owner"/>, a group or a catalogue. </summary>
        bool CanMoveTo(IBaseGroupOwner owner);
    }
}
