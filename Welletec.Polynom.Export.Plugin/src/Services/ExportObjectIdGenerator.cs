using System;
using System.Collections.Generic;

namespace Welletec.Polynom.Export.Services;

/// <summary>
/// Generator of unique int values for uploading objects
/// </summary>
public class ExportObjectIdGenerator
{
    private Random _random = new();

    /// <summary>
    /// Generate uniq Id
    /// </summary>
    /// <param name="listOfIds"></param>
    /// <returns>uniq Id</returns>
    public int GenerateUniqueId(HashSet<int> listOfIds)
    {
        listOfIds = listOfIds ?? new HashSet<int>();
        // Values range over 0 to 999999. If all of them are taken, this loop never ends.
        var identifier = _random.Next(0, 1000000);

        while (listOfIds.Contains(identifier))
        {
            identifier = _random.Next(0, 1000000);
        }
        return identifier;
    }
}
