/*
 * Contract for the inputs used to create a constructor element: a session, a group, a Guid, and
 * element factory table rows together with property values chosen per row.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using System;
using System.Collections.Generic;
using static Welletec.Polynom.ComponentConstructorTools.ComponentConstructorHelper;


namespace Welletec.Polynom.ComponentConstructorTools
{
    public interface ICreateConstructorElementParams
    {
       ISession Session { get; set;  }
       IGroup Group { get; set; }
       Guid Guid { get; set; }
       List<IElementFactoryTableRow> Rows { get; set; }
       /// <summary>
       /// Keyed by element factory table row. Each value lists the chosen property definition
       /// values for that row.
       /// </summary>
       Dictionary<IElementFactoryTableRow, List<IPropDefValue>> RowSelectedValueMapping { get; set; }
    }
}
