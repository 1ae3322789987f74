namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using System;
    using Welletec.Polynom.Wrapper.Common.Extensions.Model;
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents;

    ///<summary>
    ///Владелец файлов.
    ///</summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public partial interface IFilesOwner : IPropertyOwner
    {
        /// <summary>
        /// Файлы.
        /// </summary>
        IModelCollection<IFile> Files { get; }

        /// <summary>
        /// Обертка владельца файлов.
        /// </summary>
        new Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IFilesOwner WrapperFilesOwner { get; }

        /// <summary>
        /// Создает файл.
        /// </summary>
        /// <param name="name">Имя файла.</param>
        /// <param name="body">Тело файла.</param>
        /// <param name="id">Идентификатор файла.</param>
        /// <returns>Файл.</returns>
        IFile CreateFile(string name, byte[] body, Guid? id = null);
    }
}
