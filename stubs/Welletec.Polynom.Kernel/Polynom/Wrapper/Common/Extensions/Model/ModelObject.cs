// Stand-in for the catalogue engine: the base of the model's objects over stored objects. Not the real engine.
using System.ComponentModel;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Core.Entity;
using Welletec.Polynom.Engine.Core.Entity.Object;
using Welletec.Polynom.Engine.Core.Interfaces;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model;

/// <summary>
/// An object of the model over a stored object: a change of a member of the stored object reaches
/// <see cref="ProcessMemberChangedEvent"/>, which turns it into the property changes of the model object.
/// </summary>
public abstract class ModelObject : IModelObject, INotifyPropertyChanged
{
    protected ModelObject(ICoreObject data, IModelRegistry registry)
        : this(data, null, registry)
    {
    }

    protected ModelObject(ICoreObject data, ISubscriptionsManager subscriptionsManager, IModelRegistry registry)
    {
        Data = data;
        SubscriptionsManager = subscriptionsManager;
        Registry = registry;
        if (data is CoreObject coreObject)
        {
            // Weakly, so that the stored object does not keep its model objects alive.
            var self = new WeakReference<ModelObject>(this);
            Action<string> handler = null;
            handler = memberName =>
            {
                if (self.TryGetTarget(out var modelObject))
                {
                    modelObject.ProcessMemberChangedEvent(memberName);
                }
                else
                {
                    coreObject.MemberChanged -= handler;
                }
            };
            coreObject.MemberChanged += handler;
            Action deletedHandler = null;
            deletedHandler = () =>
            {
                if (self.TryGetTarget(out var modelObject))
                {
                    modelObject.Deleted?.Invoke(modelObject, EventArgs.Empty);
                }
                else
                {
                    coreObject.Deleted -= deletedHandler;
                }
            };
            coreObject.Deleted += deletedHandler;
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary> Raised once the stored object is deleted. </summary>
    public event EventHandler Deleted;

    public ICoreObject Data { get; }

    public ISubscriptionsManager SubscriptionsManager { get; }

    public IModelRegistry Registry { get; }

    public virtual short TypeId => (Data as CoreObject)?.Identifier.TypeId ?? 0;

    public virtual int ObjectId => (Data as CoreObject)?.Identifier.ObjectId ?? 0;

    public virtual bool IsAlive => Data is CoreObject coreObject && !coreObject.IsDeleted;

    public virtual CoreObjectStorageType StorageType => (Data as CoreObject)?.StorageType ?? default;

    /// <summary> An object can be changed while it lives. </summary>
    public virtual bool WriteAccess => IsAlive;

    public virtual void SignAllDerived()
    {
    }

    /// <summary>
    /// Called with the member's name when a member of <see cref="Data"/> gets another value.
    /// </summary>
    protected virtual void ProcessMemberChangedEvent(string memberName)
    {
    }

    protected void OnPropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
