using System.Data;
using Welletec.Polynom.Common.Internator;
using Welletec.Polynom.Engine.Common.Identificable;
using Welletec.Polynom.Engine.DataLayer.Collections;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;
using Welletec.Polynom.Engine.Orm.Interfaces;

namespace Welletec.Polynom.Engine.DataLayer;

/// <summary> Ридер </summary>
public abstract class DataObjectReader
{
    /// <summary> Конструктор </summary>
    protected DataObjectReader(DataVault vault, DerivedColumnNames derivedNames, IRunTimeClass targetClass,
        DataObjectLoadType loadType, IRunTimeAssociationEnd? associationEnd)
    {
        // All state is set once here and exposed read-only. AssociationEnd may be null.
        Vault = vault;
        TargetClass = targetClass;
        LoadType = loadType;
        AssociationEnd = associationEnd;
        // Driver is not stored. It is read from the vault on each access.
        DerivedNames = derivedNames;
    }

    /// <summary> Наименование атрибута OwnerOid </summary>
    public static string OwnerOidAlias => "OWNEROID";
    /// <summary> Наименование атрибута OwnerCid </summary>
    public static string OwnerCidAlias => "OWNERCID";

    /// <summary> Хранилище </summary>
    protected DataVault Vault { get; }
    /// <summary> метод читает DataRecord выполняя заполнение его значениями и генерацию результирующего множества. </summary>
    /// <param name="reader">Рекорд.</param>
    /// <param name="dataObjects">Результирующее множество.</param>
    public abstract void Read(IDataReader reader, IDictionary<CoreObjectIdentifier, DataObject> dataObjects);
    /// <summary> Класс </summary>
    public IRunTimeClass TargetClass { get; }
    /// <summary> Тип читаемых данных </summary>
    public DataObjectLoadType LoadType { get; }
    /// <summary> Конец ассоциации </summary>
    public IRunTimeAssociationEnd? AssociationEnd { get; }

    /// <summary> Драйвер </summary>
    protected IDriver Driver => Vault.Driver;
    /// <summary> Наименование производных от ассоциаций атрибутов </summary>
    protected DerivedColumnNames DerivedNames { get; }
}
