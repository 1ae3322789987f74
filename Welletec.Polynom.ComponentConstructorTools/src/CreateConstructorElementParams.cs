using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using System.Collections.Generic;
using System;
using System.Linq;
using static Welletec.Polynom.ComponentConstructorTools.ComponentConstructorHelper;

namespace Welletec.Polynom.ComponentConstructorTools
{
    /// <inheritdoc/>
    public class CreateConstructorElementParams : ICreateConstructorElementParams
    {
        /// <inheritdoc/>
        public ISession Session { get; set; }

        /// <inheritdoc/>
        public IGroup Group { get; set; }

        /// <inheritdoc/>
        public List<IElementFactoryTableRow> Rows { get; set; }

        /// <inheritdoc/>
        public Dictionary<IElementFactoryTableRow, List<IPropDefValue>> RowSelectedValueMapping { get; set; }

        /// <inheritdoc/>
        public Guid Guid { get; set; } = Guid.Empty;

        /// <summary>
        /// Параметры создания выбранной модели
        /// </summary>
        /// <param name="session">Сессия базы</param>
        /// <param name="group">Группа, в которой создается элемент</param>
        private CreateConstructorElementParams(ISession session, IGroup group)
        {
            // Guid is not set on this path and keeps its Guid.Empty initializer unless an overload
            // with guid assigns it afterwards.
            Session = session;
            Group = group;
        }

        /// <summary>
        /// Параметры создания выбранной модели
        /// </summary>
        /// <param name="session">Сессия базы</param>
        /// <param name="group">Группа, в которой создается элемент</param>
        /// <param name="rows">Коллекция строк таблицы свойств и значений</param>
        public CreateConstructorElementParams(ISession session, IGroup group, List<IElementFactoryTableRow> rows) : this(session, group)
        {
            Rows = rows;
            // Each row gets its own empty list, so adding a value to one row never changes
            // another. ToDictionary throws ArgumentException if rows holds the same row twice and
            // ArgumentNullException if rows is null; an empty list gives an empty mapping.
            RowSelectedValueMapping = rows.ToDictionary(row => row, _ => new List<IPropDefValue>());
        }

        /// <summary>
        /// Параметры создания выбранной модели
        /// </summary>
        /// <param name="session">Сессия базы</param>
        /// <param name="group">Группа, в которой создается элемент</param>
        /// <param name="rows">Коллекция строк таблицы свойств и значений</param>
        /// <param name="guid">Идентификатор справочника</param>
        public CreateConstructorElementParams(ISession session, IGroup group, List<IElementFactoryTableRow> rows, Guid guid) : this(session, group, rows)
        {
            // Runs after the chained constructor, so this value replaces the Guid.Empty default.
            Guid = guid;
        }

        /// <summary>
        /// Параметры создания выбранной модели
        /// </summary>
        /// <param name="session">Сессия базы</param>
        /// <param name="group">Группа, в которой создается элемент</param>
        /// <param name="rowSelectedValueMapping">Коллекция строк таблицы свойств и значений</param>
        public CreateConstructorElementParams(ISession session, IGroup group, Dictionary<IElementFactoryTableRow, List<IPropDefValue>> rowSelectedValueMapping) : this(session, group)
        {
            // Rows is a new list built from the keys, so adding to Rows later does not add a key
            // to the mapping. The mapping itself is kept by reference, not copied, so changes made
            // by the caller stay visible here. Keys leave a Dictionary in no guaranteed order.
            Rows = rowSelectedValueMapping.Select(s => s.Key).ToList();
            RowSelectedValueMapping = rowSelectedValueMapping;
        }

        /// <summary>
        /// Параметры создания выбранной модели
        /// </summary>
        /// <param name="session">Сессия базы</param>
        /// <param name="group">Группа, в которой создается элемент</param>
        /// <param name="rowSelectedValueMapping">Коллекция строк таблицы свойств и значений</param>
        /// <param name="guid">Идентификатор справочника</param>
        public CreateConstructorElementParams(ISession session, IGroup group, Dictionary<IElementFactoryTableRow, List<IPropDefValue>> rowSelectedValueMapping, Guid guid) : this(session, group, rowSelectedValueMapping)
        {
            Guid = guid;
        }
    }
}
