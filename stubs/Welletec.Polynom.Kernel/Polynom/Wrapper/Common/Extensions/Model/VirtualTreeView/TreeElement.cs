// Stand-in for the catalogue engine: an element of a tree view. Not the real engine.
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Identificable;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Engine.Runtimemodel.Classes;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView
{
    /// <summary>
    /// An element of a tree: the object it shows and the elements below it.
    /// </summary>
    public class TreeElement : IPublisher, IIdentificable
    {
        private static int _lastId;

        public TreeElement(ITree tree, TreeElement parent, IModelObject nodeObject, string displayName, int iconCode, string location)
        {
            ObjectId = NextId();
            Tree = tree;
            Parent = parent;
            NodeObject = nodeObject;
            DisplayName = displayName;
            IconCode = iconCode;
            Location = location;
            parent?.Children.Add(this);
        }

        /// <summary> Tree elements are not stored: their type id is that of "TreeElement" and their ids come from one counter with the trees'. </summary>
        public short TypeId => RunTimeModelManagerFactory.EnsureTypeId(nameof(TreeElement));

        public int ObjectId { get; }

        public ITree Tree { get; }

        public TreeElement Parent { get; }

        public IModelObject NodeObject { get; }

        public string DisplayName { get; }

        public int IconCode { get; }

        public string Location { get; }

        public ModelCollection<TreeElement> Children { get; } = new(null);

        /// <summary> The place of the element among the children of its parent. </summary>
        public int Index => Parent?.Children.TakeWhile(child => child != this).Count() ?? 0;

        public bool WriteAccess => Tree.WriteAccess;

        internal static int NextId()
        {
            return Interlocked.Increment(ref _lastId);
        }

        /// <summary> The child that shows the object with the identifier, or null. </summary>
        public TreeElement GetChild(CoreObjectIdentifier identifier)
        {
            return Children.FirstOrDefault(child => child.NodeObject != null
                && CoreObjectIdentifier.Create(child.NodeObject).Equals(identifier));
        }
    }
}
