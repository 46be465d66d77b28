/*
 * Static text conversion helpers. GetSplitString splits and trims text, and the int, float, enum
 * and vector parsers build on it, turning unparsable pieces into zeros or defaults.
 * GetFormatString goes the other way and joins ints into one string.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class ZUtil : MonoBehaviour {

    public static string[] GetSplitString(string strInput, string delimiter = ",")
    {
        if (string.IsNullOrEmpty(strInput))
        {
            return new string[0];
        }

        // The delimiter is a regular expression pattern, not literal text, and every piece is
        // trimmed, so "1, 2" gives "1" and "2".
        string[] stringchunks = Regex.Split(strInput, delimiter);
        for (int i = 0; i < stringchunks.Length; ++i)
        {
            stringchunks[i] = stringchunks[i].Trim();
        }
        return stringchunks;
    }

    public static int[] GetSplitInt(string strInput, string delimiter = ",")
    {
        string[] strNum = GetSplitString(strInput, delimiter);
        int[] IntNum = new int[strNum.Length];
        for (int i = 0; i < strNum.Length; ++i)
        {
            // A piece that fails to parse leaves 0 in its slot, so "4, x, 6" gives 4, 0, 6.
            int.TryParse(strNum[i], out IntNum[i]);
        }
        return IntNum;
    }

    public static float[] GetSplitFloat(string strInput, string delimiter = ",")
    {
        string[] strNum = GetSplitString(strInput, delimiter);
        float[] floatNum = new float[strNum.Length];
        for (int i = 0; i < strNum.Length; ++i)
        {
            // Unparsable pieces become 0; the decimal separator is a point whatever the culture.
            float.TryParse(strNum[i], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out floatNum[i]);
        }
        return floatNum;
    }
    public static T[] GetSplitEnum<T>(string strInput, string delimiter = ",")
    {
        string[] str = GetSplitString(strInput, delimiter);
        T[] values = new T[str.Length];
        for (int i = 0; i < str.Length; ++i)
        {
            values[i] = ParseEnum<T>(str[i]);
        }
        return values;
    }

    public static T ParseEnum<T>(string value)
    {
        T result = default(T);

        try
        {
            // Matching ignores case, so "grass" parses to a member named Grass; on failure the
            // error is logged and default(T) is returned.
            result = (T)System.Enum.Parse(typeof(T), value, true);
        }
        catch
        {
            Debug.LogError("ParseEnum: " + value + " to " + result + " Error");
        }
        return result;
    }

    public static Vector2 GetVector2WithBracket(string value)
    {
        // Drops the first and last characters, so "(1, 2)" becomes "1, 2" before parsing.
        return GetVector2(value.Substring(1, value.Length - 2));
    }

    public static Vector2 GetVector2(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            Debug.LogWarning("value length is not 2");
            return Vector2.zero;
        }
        float[] fArray = ZUtil.GetSplitFloat(value);

        try
        {
            // With fewer than two numbers the indexing throws, and the catch returns Vector2.zero
            // with a warning; extra numbers are ignored, so "1,2,3" gives (1, 2).
            return new Vector2(fArray[0], fArray[1]);
        }
        catch
        {
            if (fArray.Length != 2) Debug.LogWarning("value length is not 2");
            return Vector2.zero;
        }
    }

    public static Vector3 GetVector3WithBracket(string value)
    {
        // Strips the enclosing characters and always splits on commas.
        return GetVector3(value.Substring(1, value.Length - 2));
    }

    public static Vector3 GetVector3(string value, string delimiter = ",")
    {
        if (string.IsNullOrEmpty(value))
        {
            Debug.LogWarning("value length is not 3");
            return Vector3.zero;
        }
        float[] fArray = ZUtil.GetSplitFloat(value, delimiter);

        try
        {
            return new Vector3(fArray[0], fArray[1], fArray[2]);
        }
        catch
        {
            if(fArray.Length != 3) Debug.LogWarning("value length is not 3");
            return Vector3.zero;
        }
    }

    public static string GetFormatString(int[] values, string delimiter = ",")
    {
        string ret = string.Empty;
        for (var i = 0; i < values.Length; ++i)
        {
            // Each value is added as delimiter, space, value, so {1, 2, 3} builds ", 1, 2, 3";
            // removing the leading delimiter and space then leaves "1, 2, 3", and no values leave "".
            ret += string.Format("{0} {1}", delimiter, values[i]);
        }
        return ret.Length > 0 ? ret.Substring(delimiter.Length + 1) : ret;
    }

}
