/*
 * Translates bracketed keys inside a text, using a per-language table that the current UI
 * culture's two-letter code selects.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace PacketParser
{
    public static class Utilities
    {
        private static readonly Dictionary<string, Dictionary<string, string>> Texts = new Dictionary<string, Dictionary<string, string>>
        {
            ["fa"] = new Dictionary<string, string>
            {
                ["SaleKariStr1"] = "لطفا عنوان شرکت را وارد نمائید",
                ["CanNotCreateBank"] = "ایجاد بانک اطلاعاتی ممکن نشد؛ لطفا تنظیمات موتور SQL را وارد نمائید",
            },
            ["en"] = new Dictionary<string, string>
            {
                ["SaleKariStr1"] = "Please enter the company's title",
                ["CanNotCreateBank"] = "The database could not be created; please set the SQL engine",
            },
        };

        /// <summary>
        /// Each [key] becomes its text in the current language; a key with no text becomes its inner text.
        /// </summary>
        public static string GetTranslate(string text)
        {
            // texts stays null when the language has no table, and the replacer checks for that.
            Texts.TryGetValue(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName, out var texts);
            // Under fa-IR, "[SaleKariStr1]!" becomes the Persian prompt followed by "!". For an
            // unknown key, or a language with no table, "[Other]" becomes "Other". Text without
            // brackets comes back unchanged.
            return Regex.Replace(text, @"\[([^\]]*)\]", m =>
                texts != null && texts.TryGetValue(m.Groups[1].Value, out var found) ? found : m.Groups[1].Value);
        }
    }
}
