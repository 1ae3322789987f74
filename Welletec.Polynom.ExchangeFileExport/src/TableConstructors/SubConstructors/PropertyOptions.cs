/*
 * Bit flags describing a property; values combine, so OwnProperty with HasUnit gives 6.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.ExchangeFileExport.TableConstructors.Data;
using System;

namespace Welletec.Polynom.ExchangeFileExport.TableConstructors.SubConstructors
{
  [Flags]
  enum PropertyOptions
  {
    None=0,
    ConceptProperty=1,
    OwnProperty=2,
    HasUnit=4,
    IsLinked=8
  }
}
