// Stand-in for the catalogue engine: the base of stored objects, holding their member values. Not the real engine.
using Welletec.Polynom.Engine.Common.Identificable;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Engine.Core.Interfaces;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Engine.Core.Entity.Object;

/// <summary>
/// A stored object: the values of its members, by member index.
/// </summary>
public abstract class CoreObject : ICoreObject
{
    private readonly Dictionary<short, object> _values = new();

    protected CoreObject(ICoreObjectManager objectManager, IRunTimeClass cls, CoreObjectIdentifier identifier,
        CoreObjectStorageType storageType, ObjectState state)
    {
        ObjectManager = objectManager;
        Class = cls;
        Identifier = identifier;
        StorageType = storageType;
        State = state;
    }

    public ICoreObjectManager ObjectManager { get; }

    public IRunTimeClass Class { get; }

    public CoreObjectIdentifier Identifier { get; }

    public CoreObjectStorageType StorageType { get; }

    public ObjectState State { get; }

    /// <summary> Raised with the member's name when a member gets another value. </summary>
    public event Action<string> MemberChanged;

    /// <summary> True once the object was deleted. </summary>
    public bool IsDeleted { get; private set; }

    /// <summary> Raised once the object was deleted. </summary>
    public event Action Deleted;

    public void PrivateDelete()
    {
        ObjectManager.Delete(this);
        IsDeleted = true;
        Deleted?.Invoke();
    }

    /// <summary> Sets a member's first value, when the object manager makes the object. </summary>
    internal void SetInitialValue(IRunTimeClassifierMember member, object value)
    {
        SetMemberValue(member, value);
    }

    protected object GetMemberValue(IRunTimeClassifierMember member)
    {
        lock (_values)
        {
            return _values.TryGetValue(member.Index, out var value) ? value : ZeroValue(member);
        }
    }

    /// <summary> What a member never set holds: a number, a flag or a date its zero value, any other member nothing. </summary>
    private static object ZeroValue(IRunTimeClassifierMember member)
    {
        return (member as IRunTimePrimitiveAttribute)?.DataType switch
        {
            RunTimePrimitiveDataType.Integer => 0,
            RunTimePrimitiveDataType.Boolean => false,
            RunTimePrimitiveDataType.DateTime => default(DateTime),
            _ => null
        };
    }

    protected void SetMemberValue(IRunTimeClassifierMember member, object value)
    {
        lock (_values)
        {
            if (_values.TryGetValue(member.Index, out var old) && Equals(old, value))
            {
                return;
            }

            _values[member.Index] = value;
        }

        MemberChanged?.Invoke(member.Name);

        // An association has two ends: the object set in a role gets this object in its own role that takes it.
        if (member is IRunTimeRole && value is CoreObject other)
        {
            var otherRole = other.Class.AllMembers.OfType<IRunTimeRole>()
                .FirstOrDefault(role => other.GetType().GetProperty(role.Name)?.PropertyType.IsInstanceOfType(this) == true);
            if (otherRole != null)
            {
                other.SetMemberValue(otherRole, this);
            }
        }
    }
}
