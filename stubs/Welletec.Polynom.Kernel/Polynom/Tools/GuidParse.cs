// Stand-in for the catalogue engine: conversion of library locations to object ids. Not the real engine.
namespace Welletec.Polynom.Tools
{
    /// <summary>
    /// Turns library location strings into the ids of the objects they point to.
    /// </summary>
    public static class GuidParse
    {
        /// <summary>
        /// The id of a parts-library location: derived from the text, so equal locations give equal ids.
        /// </summary>
        public static Guid ConvertPartLibGuid(string location)
        {
            return new Guid(System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes(location ?? string.Empty)));
        }

        /// <summary>
        /// The id of a materials location: the letter V followed by the 32 hexadecimal digits of the id.
        /// </summary>
        public static Guid ConvertMaterialsGuid(string materialsGuid)
        {
            if (string.IsNullOrEmpty(materialsGuid) || materialsGuid[0] != 'V')
            {
                throw new FormatException(materialsGuid);
            }

            return Guid.ParseExact(materialsGuid.Substring(1), "N");
        }

        /// <summary>
        /// The id of an old unireference: the 16 bytes of the id as 22 characters of base-64 without padding.
        /// </summary>
        public static Guid ConvertUnireferenceGuid(string unireference)
        {
            return new Guid(Convert.FromBase64String(unireference.Replace('_', '/').Replace('-', '+') + "=="));
        }
    }
}
