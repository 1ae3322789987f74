/*
 * Builds test elements and walks the classification tree. CreateElementAsync creates a reference,
 * a catalogue in it, a group in that catalogue and an element in the group, passing each new
 * object as the next one's parent. The other fixtures use it to get an element whose whole path is
 * uniquely named. The tree test starts at the first top-level node and descends one level per
 * expected name, fetching the current node's children each time. It then checks that the last node
 * is the element and is a leaf.
 */
using Microsoft.Extensions.DependencyInjection;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Services;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Tests.Server;

[TestFixture]
public class TreeTests
{
    /// <summary>
    /// An element made for a test, in a reference, catalogue and group of its own, all named after it.
    /// </summary>
    internal static async Task<IElement> CreateElementAsync(string name)
    {
        // Each level's name carries the element's name, so the tree walk can find every level by
        // name.
        var reference = await TestServer.Client.GetRequiredService<ReferenceApiClient>().Create(new CreateReferenceRequest { Name = "Reference of " + name });
        var catalog = await TestServer.Client.GetRequiredService<ElementCatalogApiClient>().Create(new CreateElementCatalogRequest { Reference = reference, Name = "Catalog of " + name });
        // The catalogue itself is the parent of the top group.
        var group = await TestServer.Client.GetRequiredService<ElementGroupApiClient>().Create(new CreateElementGroupRequest { ParentGroup = catalog, Name = "Group of " + name });
        return await TestServer.Client.GetRequiredService<ElementApiClient>().Create(new CreateElementRequest { ParentGroup = group, Name = name });
    }

    [Test]
    public async Task ClassificationTreeLeadsFromTheRootDownToAnElementTest()
    {
        var element = await CreateElementAsync("Tree bolt");
        var tree = TestServer.Client.GetRequiredService<TreeApiClient>();
        // A page of size 1 yields the first top-level node; Single fails if there is none. The
        // walk expects references to be children of that node.
        var node = (await tree.GetClassification(new ClassificationTreeRequest { PageNumber = 1, PageSize = 1 })).Items.Single();
        var path = new List<string>();
        foreach (var name in new[] { "Reference of Tree bolt", "Catalog of Tree bolt", "Group of Tree bolt", "Tree bolt" })
        {
            // Children are requested by the current node's object; only the first 100 are fetched.
            var children = await tree.GetClassificationNodeChildren(new ClassificationNodeChildrenRequest { ParentNodeObject = Object(node), PageNumber = 1, PageSize = 100 });
            // Single fails the test if the expected name is missing or occurs twice among the
            // fetched children.
            node = children.Items.Single(child => child.Name == name);
            path.Add(node.Name);
        }

        Assert.AreEqual(element.ObjectId, node.NodeObject.ObjectId);
        Assert.IsTrue(node.Leaf);
        // The element's node can also be fetched directly by the element's id and type, without
        // walking the tree.
        Assert.AreEqual("Tree bolt", (await tree.GetClassificationNode(new GetByIdRequest { ObjectId = element.ObjectId, TypeId = element.TypeId })).Name);
    }

    /// <summary>
    /// Copies just the id and type of the node's object into the identifier that the children
    /// request takes.
    /// </summary>
    private static IIdentifiableObject Object(ITreeNode node)
    {
        return new Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base.IdentifiableObject { ObjectId = node.NodeObject.ObjectId, TypeId = node.NodeObject.TypeId };
    }
}
