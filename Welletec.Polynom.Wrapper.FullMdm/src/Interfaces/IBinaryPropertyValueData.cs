namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Данные значения бинарного свойства.
    /// </summary>
    public interface IBinaryPropertyValueData : IRawPropertyValueData
    {
    }
}
