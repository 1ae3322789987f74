namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using System;
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents;

    ///<summary>
    ///Файл.
    ///</summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public partial interface IFile : IPropertyOwner, IDisposable, IDeleteableApiObject, IAbleToHaveChangeableName, IAbleToHaveDescription
    {
        /// <summary>
        /// Документ.
        /// </summary>
        [Obsolete("Became obsolete in version 23")]
        IDocument Document { get; }

        /// <summary>
        /// Дата создания.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        System.DateTime CreationDate
        {
            // The creation date is settable, so it records whatever the caller assigns. Nothing
            // here keeps it earlier than or equal to ModificationDate.
            get;
            set;
        }

        /// <summary>
        /// Дата обновления.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        System.DateTime ModificationDate
        {
            // The modification date is writable independently of Body. Assigning a new body does
            // not, by this contract, require the caller to update this date.
            get;
            set;
        }

        /// <summary>
        /// Размер.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        int Size { get; }

        /// <summary>
        /// Тело.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        byte[] Body
        {
            // Body is declared as a role rather than an attribute even though its type is a byte
            // array. Size and IsEmpty are read-only companions, so the body is the only way to
            // change the file's content here.
            get;
            // Size is an int, which caps the reportable length at int.MaxValue bytes. A null or
            // empty body is the case IsEmpty reports.
            set;
        }

        /// <summary>
        /// Файл не имеет тела.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        bool IsEmpty { get; }

        /// <summary>
        /// Владелец файла.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        IFilesOwner FilesOwner { get; }

        /// <summary>
        /// Обертка файла.
        /// </summary>
        new Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IFile WrapperFile { get; }
    }
}
