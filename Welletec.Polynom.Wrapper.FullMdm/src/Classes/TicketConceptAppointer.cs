/*
 * Presents a ticket concept appointer that wraps no engine object and carries a fixed identifier.
 * Its lookups return null, its add and remove calls return null or false, and all of its
 * collection properties except Concepts build a new empty collection bound to the subscriptions
 * manager. Concepts is kept through the factory's collection-member helper, seeded with an empty
 * collection and held in a soft reference. The object reports transient storage, no write access,
 * and is always alive.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Exceptions;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using System;
using WrapperConcept = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Common.Extensions;
using Welletec.Polynom.Wrapper.FullMdm.Classes;
using Welletec.Polynom.Common.ManagedRef;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

[GenerationOptions(GenerationOptions.ShouldBeGenerated)] 
internal class TicketConceptAppointer : ApiObject, ITicketConceptAppointer
{
	public TicketConceptAppointer(IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
	{
		// The identifier is built from the constant 1 and the object type rather than from a
		// wrapped object's id, so every instance gets an identifier made from the same arguments.
		Identifier = ApiObjectIdentifier.Create(1, ObjectType.TicketConceptAppointer);
	}

	#region InitExtFields

	#endregion // InitExtFields

	/// <summary>
	/// Read from the registry's event logger source on each access; nothing is cached in this
	/// object.
	/// </summary>
	private Welletec.Polynom.Wrapper.FullMdm.EventLog.ConceptAppointerLogger ConceptAppointerLogger => Registry.EventLoggersSource.ConceptAppointerLogger;

	/// <summary>
	/// With no backing engine object the appointer is treated as transient and read-only.
	/// </summary>
	public override ObjectStorageType WrapperStorageType => ObjectStorageType.Transient;
	public override bool WrapperWriteAccess => false;

    #region EventLogRecords
    #endregion

    #region Implementation

    /// <summary>
    /// Returns null for any concept without inspecting it, and no collection on this object changes
    /// as a result.
    /// </summary>
    public IAppointedConcept? AddAppointedConcept(IConcept concept)
    {
		#region AddAppointedConcept

		return null;
		#endregion // AddAppointedConcept
    }

    /// <summary>
    /// Returns false for any concept, so callers cannot tell it apart from a concept that was not
    /// appointed.
    /// </summary>
    public bool RemoveAppointedConcept(IConcept concept)
    {
		#region RemoveAppointedConcept

		return false;
		#endregion // RemoveAppointedConcept
    }

    public bool RemoveConceptAndItsOwnRealizations(IConcept concept)
    {
		#region RemoveConceptAndItsOwnRealizations

		return false;
		#endregion // RemoveConceptAndItsOwnRealizations
    }


    #endregion

    #region ImplMembers

	/// <summary>
	/// Each read builds a new empty collection, so two reads return different instances and
	/// subscriptions made on one do not carry over to the next.
	/// </summary>
	public IModelCollection<IAppointedConcept> AppointedConcepts => GetEmptyCollection<IAppointedConcept>();

	public IModelCollection<IAppointedConcept> AllAppointedConcepts => GetEmptyCollection<IAppointedConcept>();

	public IModelCollection<IAppointedConcept> EffectiveAppointedConcepts => GetEmptyCollection<IAppointedConcept>();

	public IConceptAppointer? SuperAppointer => null;

	public IModelCollection<IConceptAppointer> SubAppointers => GetEmptyCollection<IConceptAppointer>();

	/// <summary>
	/// Plain stored flag; no other member shown here reads it.
	/// </summary>
	public bool IsReverseOrder { get; set; }

	private ICollectionWrappingMember<IAppointedConcept> _allAppointedConceptsMember;
	private ICollectionWrappingMember<IAppointedConcept> _appointedConceptsMember;
	/// <summary>
	/// Filled on the first read of Concepts by EnsureCollectionMember; the soft reference lets the
	/// cached member be rebuilt later.
	/// </summary>
	private SoftReference<ICollectionWrappingMember<IConcept>> _conceptsMember;
	private ICollectionWrappingMember<IAppointedConcept> _effectiveAppointedConceptsMember;
	private ICollectionWrappingMember<IConceptAppointer> _subAppointersMember;
	/// <summary>
	/// The source passed in is an empty collection typed by the WrapperConcept alias; the
	/// null-forgiving operator assumes the helper always returns a member with a collection.
	/// </summary>
	public IModelCollection<IConcept> Concepts => Registry.Factory.EnsureCollectionMember(ref _conceptsMember, GetEmptyCollection<WrapperConcept>(), this, nameof(Concepts)).Collection!;

	public Guid Id => Guid.Empty;

    // Extension for:
    #region Extension For Interface IConceptAppointer

	public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer? WrapperConceptAppointer => null;

    #endregion Extension For Interface IConceptAppointer



	#endregion // ImplMembers

    #region InitImplMembers

	public IAppointedConcept? GetAppointedConcept(IConcept concept)
	{
		#region GetAppointedConcept

		return null;
		#endregion // GetAppointedConcept
	}

	public IOverlappedAppointedConcept? GetOverlappedAppointedConcept(IAppointedConcept appointedConcept)
	{
		#region GetOverlappedAppointedConcept

		return null;
		#endregion // GetOverlappedAppointedConcept
	}

	#endregion // InitImplMembers

	/// <summary>
	/// There is no wrapped object whose lifetime could end, so liveness is fixed at true.
	/// </summary>
	public override bool WrapperIsAlive()
	{
		return true;
	}

	/// <summary>
	/// Does nothing and does not call the base implementation.
	/// </summary>
	public override void WrapperSignAllDerived()
	{
		
	}

	/// <summary>
	/// Attaches the new collection to this object's subscriptions manager so it takes part in
	/// change notification like other model collections.
	/// </summary>
	private IModelCollection<T> GetEmptyCollection<T>()
	{
		return new ModelCollection<T>(SubscriptionsManager);
	}
}
