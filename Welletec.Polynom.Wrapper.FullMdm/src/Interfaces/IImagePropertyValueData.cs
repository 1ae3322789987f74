namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Данные значения свойства, содержащего изображение.
    /// </summary>
    public interface IImagePropertyValueData : IRawPropertyValueData
    {
    }
}
