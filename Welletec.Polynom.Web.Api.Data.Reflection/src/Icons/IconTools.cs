namespace Welletec.Polynom.Web.Api.Data.Icons;

/// <summary>
/// Icon codes by object type.
/// </summary>
public static class IconTools
{
    /// <summary>
    /// Icon code of an object type. No per-type icon is set out for any type, so every type gets
    /// 0, the code for "no icon".
    /// </summary>
    /// <param name="objectType">Object type number.</param>
    public static int GetIconCode(int objectType) => 0;
}
