using System.Text.RegularExpressions;

namespace TimeAttendanceDAL.Utility
{
    public class TextManager
    {
        public static TextManager Instance { get; } = new TextManager();

        /// <summary>
        /// Puts the replacement in place of every character that is not a digit 0 to 9.
        /// </summary>
        public string RemoveNoNumbers(string text, string replacement) => Regex.Replace(text, "[^0-9]", replacement);
    }
}
