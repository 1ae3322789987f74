/*
 * Sorts linked items in natural order by the name of their linked element. Each name is split into
 * runs of number characters (digits, '.' and ',') and runs of other characters, and the runs are
 * compared pair by pair. Two number runs are compared by value, any other pair as text, and the
 * first difference decides.
 */
using System.Globalization;

using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Sources.Common;

public class StringAsNumberComparator : IComparer<ILinkable?>
{
  public int Compare(ILinkable? apiX, ILinkable? apiY)
  {
    return Compare(apiX?.LinkedElement.Name, apiY?.LinkedElement.Name);
  }

  private int Compare(string? s1, string? s2)
  {
    // A null name on either side, including a null item, makes the pair compare as equal.
    if (s1 == null)
    {
      return 0;
    }
    if (s2 == null)
    {
      return 0;
    }

    return Compare3(s1, s2);
  }

  private static int Compare3(string s1, string s2)
  {
    int len1 = s1.Length;
    int len2 = s2.Length;
    int marker1 = 0;
    int marker2 = 0;
    // Each pass cuts one run from each string. A run ends where a character's number status
    // differs from that of the run's first character.
    while (marker1 < len1 && marker2 < len2)
    {
      char ch1 = s1[marker1];
      char ch2 = s2[marker2];
      char[] space1 = new char[len1];
      int loc1 = 0;

      char[] space2 = new char[len2];
      int loc2 = 0;

      do
      {
        space1[loc1++] = ch1;
        marker1++;

        if (marker1 >= len1)
        {
          break;
        }
        ch1 = s1[marker1];
      } while (IsNumberPart(ch1) == IsNumberPart(space1[0]));

      do
      {
        space2[loc2++] = ch2;
        marker2++;

        if (marker2 >= len2)
        {
          break;
        }
        ch2 = s2[marker2];
      } while (IsNumberPart(ch2) == IsNumberPart(space2[0]));

      string str1 = new(space1);
      string str2 = new(space2);

      int result;

      if (IsNumberPart(space1[0]) && IsNumberPart(space2[0]))
      {
        // Parsing uses the current culture's decimal separator. If either run fails to parse, the
        // pair is compared as text, so "9" sorts before "10" only when both parse.
        if (double.TryParse(str1, NumberStyles.AllowDecimalPoint, CultureInfo.CurrentCulture, out double n1)
            && double.TryParse(str2, NumberStyles.AllowDecimalPoint, CultureInfo.CurrentCulture, out double n2))
        {
          result = n1.CompareTo(n2);
        }
        else
        {
          result = string.Compare(str1, str2);
        }
      }
      else
      {
        result = string.Compare(str1, str2);
      }
      if (result != 0)
      {
        return result;
      }
    }
    // All paired runs were equal, so the shorter string sorts first.
    return len1 - len2;
  }

  private static bool IsNumberPart(char ch)
  {
    return (Char.IsDigit(ch) || ch == '.' || ch == ',');
  }
}
