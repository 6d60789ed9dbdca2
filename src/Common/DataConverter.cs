/*
 * Parses text as an int; null or unparsable text gives the default.
 */
namespace Common
{
    public static class DataConverter
    {
        public static int StrToInt(string s, int defaultValue)
        {
            int value;
            return int.TryParse(s, out value) ? value : defaultValue;
        }
    }
}
