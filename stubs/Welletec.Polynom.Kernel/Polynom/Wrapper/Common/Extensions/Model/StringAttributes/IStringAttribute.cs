// Stand-in for the catalogue engine: a string attribute of an object. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.StringAttributes
{
    public interface IStringAttribute : IModelObject, IDeleteable
    {
        string Value { get; }

        /// <summary> The object the attribute belongs to. </summary>
        IModelObject StringAttributeOwner { get; }
    }
}
