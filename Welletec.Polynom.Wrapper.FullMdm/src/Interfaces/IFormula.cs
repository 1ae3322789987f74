namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using Welletec.Polynom.Wrapper.Common.Extensions.Model;
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.FullMdm.Enums;
    using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;

    ///<summary>
    ///Формула.
    ///</summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public partial interface IFormula : IDeleteableApiObject, ICodeableApiObject, IBaseGroupMember, IAbleToHaveChangeableName, IAbleToHaveDescription, IAbleToHaveId
    {
        /// <summary>
        /// Тело формулы.
        /// </summary>
        [MetaMemberType(Attributes.MemberTypes.Attribute)]
        string Body
        {
            // The formula text is a free string and is not validated by this interface. Parameters
            // live in a separate collection, and their Position relates them to this body.
            get;
            set;
        }

        /// <summary>
        /// Параметры формулы.
        /// </summary>
        IModelCollection<IFormulaParameter> Parameters { get; }

        /// <summary>
        /// Назначения формулы.
        /// </summary>
        IModelCollection<IFormulaAppointer> AllAppointers { get; }

        /// <summary>
        /// Владелец группы формул.
        /// </summary>
        [MetaMemberType(Attributes.MemberTypes.Role)]
        IFormulaGroup OwnerGroup
        {
            // OwnerGroup has a setter, yet MoveTo is also offered and marked unsafe, with
            // CanMoveTo as its check. Assigning this property directly does not go through
            // CanMoveTo by this contract.
            get;
            set;
        }

        /// <summary>
        /// Обертка формулы.
        /// </summary>
        new Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormula WrapperFormula { get; }

        /// <summary>
        /// Создает параметр формулы.
        /// </summary>
        /// <param name="name">Имя параметра.</param>
        /// <param name="body">Тело параметра.</param>
        /// <param name="id">Идентификатор параметра.</param>
        /// <param name="storageType">Способ хранения.</param>
        /// <returns>Созданный экземпляр параметра формулы.</returns>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        IFormulaParameter CreateParameter(string name, string body, System.Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Persistent);

        /// <summary>
        /// Перемещать ли формулу в группу назначения.
        /// </summary>
        /// <param name="destinationGroup">Группа назначения.</param>
        /// <returns>True, если можно переместить.</returns>
        bool CanMoveTo(IFormulaGroup destinationGroup);

        /// <summary>
        /// Переместить формулу в группу <paramref name="destinationGroup"/>.
        /// </summary>
        /// <param name="destinationGroup">Группа назначения.</param>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        void MoveTo(IFormulaGroup destinationGroup);

        /// <summary>
        /// Вычисляет формулу.
        /// </summary>
        /// <returns>Асинхронная операция.</returns>
        IAsyncOperation EvaluateAsync();

        /// <summary>
        /// Копирование формулы.
        /// </summary>
        /// <param name="formulaGroup">Группа, куда копируемая формула будет добавлена.</param>
        /// <param name="nameOfCopy">Имя созданной копии.</param>
        /// <returns>Копия формулы.</returns>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        IFormula CopyTo(IFormulaGroup formulaGroup, string nameOfCopy);

        /// <summary>
        /// Вычисляет формулу.
        /// </summary>
        /// <param name="property">Атрибут.</param>
        /// <returns>Данные вычисленного значения. Данные вычисленного значения только для чтения.</returns>
        IPropertyValueData Evaluate(IProperty property);
    }
}
