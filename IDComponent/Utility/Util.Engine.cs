namespace IDComponent.Utility
{
    public partial class Util
    {
        /// <summary>
        /// The value of an attribute in an engine output line; the name is given with its ="
        /// (e.g. size=") so that it does not match the end of a longer name. "" when absent.
        /// </summary>
        public static string GetAttributeValue(string strAttribName, string sTemp_str)
        {
            int start = (" " + sTemp_str).IndexOf(" " + strAttribName);
            if (start < 0)
            {
                return "";
            }
            start += strAttribName.Length;
            int end = sTemp_str.IndexOf('"', start);
            return end < 0 ? "" : sTemp_str.Substring(start, end - start);
        }
    }
}
