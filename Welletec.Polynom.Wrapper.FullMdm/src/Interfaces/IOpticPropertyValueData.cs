/*
 * Holds the six read-only optic components as doubles and, through its bases, supports equality
 * and ordering against any IPropertyValueData. It carries none of the API-object interfaces the
 * other contracts here inherit, and no GenerationOptions attribute.
 */
using System;

using Welletec.Polynom.Common.Values;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    public interface IOpticPropertyValueData : Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyValueData, System.IEquatable<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyValueData>, System.IComparable<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyValueData>, System.IComparable, Welletec.Polynom.Common.Values.IAbstractValue
    {
        double Ambient { get; }

        double Diffuse { get; }

        double Emission { get; }

        double Shininess { get; }

        double Specularity { get; }

        double Transparency { get; }
    }
}
