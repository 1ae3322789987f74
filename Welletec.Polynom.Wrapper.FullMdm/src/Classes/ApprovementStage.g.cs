using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    ///<summary>
    /// Класс соответсвует этапу процесса согласования состава состоявшего из следующих типов этапов:О,С,П,З,Ф,У.
    ///</summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class ApprovementStage : ApiObject, IApprovementStage, IAccountableSecurityElementsContainerOwner, IAbleToHaveChangeableName, IAbleToHaveName, IDeleteableApiObject
    {
        /// <summary> 
        /// Конструктор.
        /// </summary>
        public ApprovementStage(Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.IApprovementStage wrapperApprovementStage, Registries.IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperApprovementStage = wrapperApprovementStage;
            MainPropertySubscriber.SubscribeTo(WrapperApprovementStage);
            if (Enum.TryParse("ApprovementStage", out Enums.ObjectType objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperApprovementStage.ObjectId);
            }
        }

        /// <summary>
        /// Gets WriteAccess
        /// </summary>
        public override bool WrapperWriteAccess => WrapperApprovementStage.WriteAccess;

        /// <summary>
        /// Gets or sets the IApprovementStage Name
        /// </summary>
        public string Name { 
            get => WrapperApprovementStage.Name;
            set => WrapperApprovementStage.Name = value;
        }

        /// <summary>
        /// Gets the IApprovementStage Container
        /// </summary>
        public IAccountableSecurityElementsContainer Container
        {
            get => Registry.Factory.Create(WrapperApprovementStage.Container) as IAccountableSecurityElementsContainer;
        }

        /// <summary>
        /// Gets IApprovementStage IsReadOnly
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsReadOnly => WrapperApprovementStage.IsReadOnly;


        public Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.IApprovementStage WrapperApprovementStage { get; }

        public Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.IAccountableSecurityElementsContainerOwner WrapperAccountableSecurityElementsContainerOwner => WrapperApprovementStage;

        public Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => (Common.Extensions.Model.Presentation.IAbleToHaveChangeableName)WrapperApprovementStage;

        public Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => (Common.Extensions.Model.Presentation.IAbleToHaveName)WrapperApprovementStage;

        public Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => WrapperApprovementStage;

        public void Delete()
        {
            WrapperApprovementStage.Delete();
        }

        public override void WrapperSignAllDerived()
        {
            base.WrapperSignAllDerived();
            WrapperApprovementStage?.SignAllDerived();
        }
    }

}
