namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using System;
    using Welletec.Polynom.Wrapper.Common.Extensions.Model;
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.FullMdm.Enums;
    using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;

    ///<summary>
    ///Группа формул.
    ///</summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public partial interface IFormulaGroup : IBaseGroup, IFormulaGroupOwner
    {
        /// <summary>
        /// Родительская группа.
        /// </summary>
        [MetaMemberType(Attributes.MemberTypes.Role)]
        IFormulaGroup ParentGroup { get; }

        /// <summary>
        /// Формулы группы.
        /// </summary>
        IModelCollection<IFormula> Formulas { get; }

        /// <summary>
        /// Обертка группы формул.
        /// </summary>
        new Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaGroup WrapperFormulaGroup { get; }

        /// <summary>
        /// Создает группу формул.
        /// </summary>
        /// <param name="name">Имя группы формул.</param>
        /// <param name="id">Идентификатор группы формул.</param>
        /// <param name="storageType">Способ хранения.</param>
        /// <returns>Созданная группа формул.</returns>
        IFormulaGroup CreateFormulaGroup(string name, Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Persistent);

        /// <summary>
        /// Создает формулу.
        /// </summary>
        /// <param name="name">Имя создваемой формулы.</param>
        /// <param name="body">Тело формулы.</param>
        /// <param name="code">Код формулы.</param>
        /// <param name="description">Описание создаваемой формулы.</param>
        /// <param name="id">Идентификатор создаваемой формулы.</param>
        /// <param name="storageType">Способ хранения.</param>
        /// <returns>Созданная формула.</returns>
        IFormula CreateFormula(string name, string body, string code = null, string description = null, Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Persistent);

        /// <summary>
        /// Перемещает группу формул.
        /// </summary>
        /// <param name="destinationGroupOwner">Целевой объект формул.</param>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        void MoveTo(IFormulaGroupOwner destinationGroupOwner);

        /// <summary>
        /// Вычисляет возможность перемещения группы формул в новую родительскую структуру.
        /// </summary>
        /// <param name="destinationGroupOwner">Качество целевой структуры для перемещения.</param>
        /// <returns>Возможность перемещения.</returns>
        bool CanMoveTo(IFormulaGroupOwner destinationGroupOwner);
    }
}
