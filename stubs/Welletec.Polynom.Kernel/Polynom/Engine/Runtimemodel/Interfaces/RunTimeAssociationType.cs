// Stand-in for the catalogue engine: the kinds of associations. Not the real engine.
namespace Welletec.Polynom.Engine.Runtimemodel.Interfaces;

public enum RunTimeAssociationType
{
    Association,
    Composition,
    Class,
    One_2_Many,
    Many_2_One,
    Many_2_Many
}
