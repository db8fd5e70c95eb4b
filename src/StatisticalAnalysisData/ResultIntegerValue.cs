/*
 * Gives the integer's ToString text, for example 12 as "12".
 */
namespace StatisticalAnalysisData
{
    public static class ResultIntegerValue
    {
        public static string GetString(int value)
        {
            return value.ToString();
        }
    }
}
