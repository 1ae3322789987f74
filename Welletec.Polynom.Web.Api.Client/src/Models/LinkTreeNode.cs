/*
 * Tree node describing a link: its applicability, counts, a string id, the link and its instance
 * object, the end multiplicity and a path of named objects.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    public class LinkTreeNode : TreeNode, ILinkTreeNode
    {
        /// <summary>
        /// Explicitly starts as Allowed instead of being left to the enum default.
        /// </summary>
        public Applicability Applicability { get; set; } = Applicability.Allowed;
        public int Count { get; set; }
        public string Id { get; set; } = string.Empty;
        public ILink Link { get; set; }
        public IIdentifiableObject LinkInstance { get; set; }
        public LinkEndMultiplicity Multiplicity { get; set; }
        /// <summary>
        /// Not initialized, so Path is null until assigned and callers must check before iterating.
        /// </summary>
        public List<INamedObject> Path { get; set; }
        public int TotalElementsCount { get; set; }
    }
}
