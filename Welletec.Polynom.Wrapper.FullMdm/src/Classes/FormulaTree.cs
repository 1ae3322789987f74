/*
 * Wraps the formula tree view from the properties model as a full MDM tree API object. The
 * constructor stores the wrapped tree, subscribes the main property subscriber to it and sets the
 * identifier from the object id of the wrapped tree's Tree base type. Write access and options are
 * read from the wrapped tree on every access, with options converted to the FullMdm enum.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.TreeView;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using System;


namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Дерево формул.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class FormulaTree : Tree, IFormulaTree
    {
        public FormulaTree(
            Properties.Extensions.Model.Formulas.TreeView.FormulaTree wrapperFormulaTree,
            IFullMdmRegistry registry,
            ISubscriptionsManager subscriptionsManager,
            IObjectIdMapper objectIdMapper) : base(wrapperFormulaTree, registry, subscriptionsManager, objectIdMapper)
        {
            WrapperFormulaTree = wrapperFormulaTree;

            // The wrapped tree is subscribed to as well as passed to the base constructor.
            MainPropertySubscriber.SubscribeTo(WrapperFormulaTree, new(SubscriptionPriority.FullMdm));
            if (Enum.TryParse<ObjectType>("FormulaTree", out var objectType))
            {
                // The cast to the VirtualTreeView Tree type is what makes ObjectId readable here;
                // this is set only if the name parses as an ObjectType value.
                Identifier = new ApiObjectIdentifier(objectType, ((Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView.Tree)WrapperFormulaTree).ObjectId);
            }
        }

        public override bool WrapperWriteAccess => WrapperFormulaTree.WriteAccess;

        [MetaMemberType(MemberTypes.Attribute)]
        public Enums.FormulaTreeOptions Options => WrapperFormulaTree.Options.ToFormulaTreeOptions();

        public Properties.Extensions.Model.Formulas.TreeView.FormulaTree WrapperFormulaTree { get; }

        /// <summary>
        /// The same wrapped instance, seen through the ITree interface.
        /// </summary>
        public Common.Extensions.Model.VirtualTreeView.ITree WrapperTree => WrapperFormulaTree;
    }
}
