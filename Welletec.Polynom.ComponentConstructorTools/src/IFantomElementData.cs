/*
 * Contract for Fantom element data: a name, existence and favourite flags, a Guid, and a read-only
 * element.
 */
using System;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Tools;

namespace Welletec.Polynom.ComponentConstructorTools
{
    public interface IFantomElementData
    {
        string Name { get; set; }
        bool IsExisted { get; set; }
        bool IsFavourite { get; set; }
        IElement Element { get; }
        Guid Guid { get; set; }
    }
}
