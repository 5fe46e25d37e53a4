/*
 * Collects stateless static helpers: null-tolerant readers and converters for ADO.NET rows,
 * quote-aware splitting and delimited joining, pronounceable password generation with salting and
 * hashing, string truncation and wrapping, directory creation, HTML stripping, image resizing and
 * re-encoding, exception formatting, XML node building and list-to-table conversion. No static
 * fields exist, so no call depends on an earlier one, and the private constructor blocks outside
 * instantiation. Shorter overloads of SplitDelimited, GetDelimitedColumnData, ResizeImage and
 * AddNode fill in defaults and delegate to the fullest version. The row readers come in DataRow,
 * DataColumn and DataRowView forms that differ in whether conversion failures are swallowed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Security;
using System.Xml;

using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace LanraZo.Util
{
    public class Util
    {
        // use static methods
        private Util()
        {
        }

        /// <summary>
        /// Looks only at the first table: rows in later tables do not count, and a DataSet with no
        /// tables returns false before any indexing.
        /// </summary>
        public static bool ContainsData(DataSet data)
        {
            return data.Tables.Count > 0 && data.Tables[0].Rows.Count > 0;
        }

        #region Data Table Helpers

        /// <summary>
        /// Inserts a new row at index 0 with text in the first column; other columns keep their
        /// defaults, so the first column's type must accept a string.
        /// </summary>
        public static void InsertFirstRow(DataTable table, string text)
        {
            DataRow newRow = table.NewRow();
            newRow[0] = text;
            table.Rows.InsertAt(newRow, 0);
        }

        /// <summary>
        /// Fills the first two columns by position, not by name; a table with fewer than two
        /// columns makes the column index throw.
        /// </summary>
        public static void InsertFirstRow(DataTable table, string text1, string text2)
        {
            DataRow newRow = table.NewRow();
            newRow[0] = text1;
            newRow[1] = text2;
            table.Rows.InsertAt(newRow, 0);
        }

        /// <summary>
        /// Integer in column 0, text in column 1, then inserted at the top; the column types must
        /// accept these values.
        /// </summary>
        public static void InsertFirstRow(DataTable table, int value, string text)
        {
            DataRow newRow = table.NewRow();
            newRow[0] = value;
            newRow[1] = text;
            table.Rows.InsertAt(newRow, 0);
        }

        #endregion

        #region Data Safety Functions

        /// <summary>
        /// Doubles every single quote, so O'Brien becomes O''Brien; null comes back as null.
        /// </summary>
        public static string CleanSQL(string text)
        {
            if (text != null)
            {
                return text.Replace("'", "''");
            }
            return text;
        }

        /// <summary>
        /// String readers return String.Empty for DBNull and ToString otherwise; a column name the
        /// row lacks still throws from the indexer.
        /// </summary>
        public static string GetDataRowString(DataRow row, string field)
        {
            object val = row[field];

            if (Convert.IsDBNull(val))
                return String.Empty;

            return val.ToString();
        }

        public static string GetDataRowString(DataRow row, DataColumn col)
        {
            object val = row[col];

            if (Convert.IsDBNull(val))
                return String.Empty;

            return val.ToString();
        }

        public static string GetDataRowString(DataRowView row, string field)
        {
            object val = row[field];

            if (Convert.IsDBNull(val))
                return String.Empty;

            return val.ToString();
        }

        /// <summary>
        /// The DataRow integer, decimal and double readers wrap the read in a catch-all, so DBNull
        /// (which Convert rejects), a bad column name or unparsable text all yield 0. Doubles round
        /// to even: 12.5 gives 12, 13.5 gives 14.
        /// </summary>
        public static int GetDataRowInt(DataRow row, string field)
        {
            try
            {
                return Convert.ToInt32(row[field]);
            }
            catch
            {
            }

            return 0;
        }

        public static int GetDataRowInt(DataRow row, DataColumn col)
        {
            try
            {
                return Convert.ToInt32(row[col]);
            }
            catch
            {
            }

            return 0;
        }

        /// <summary>
        /// Unlike the DataRow overloads, this DataRowView version only screens out DBNull; a column
        /// missing from the view or a value Convert can't handle throws to the caller.
        /// </summary>
        public static int GetDataRowInt(DataRowView row, string field)
        {
            object val = row[field];

            if (!Convert.IsDBNull(val))
                return Convert.ToInt32(val);

            return 0;
        }

        public static decimal GetDataRowDecimal(DataRow row, string field)
        {
            try
            {
                return Convert.ToDecimal(row[field]);
            }
            catch
            {
            }

            return Decimal.Zero;
        }

        /// <summary>
        /// Same split as the integer readers: DBNull gives zero here, but conversion errors reach
        /// the caller.
        /// </summary>
        public static decimal GetDataRowDecimal(DataRowView row, string field)
        {
            object val = row[field];
            if (!Convert.IsDBNull(val))
                return Convert.ToDecimal(val);

            return Decimal.Zero;
        }

        public static decimal GetDataRowDecimal(DataRow row, DataColumn col)
        {
            try
            {
                return Convert.ToDecimal(row[col]);
            }
            catch
            {
            }

            return Decimal.Zero;
        }

        public static double GetDataRowDouble(DataRow row, string field)
        {
            try
            {
                return Convert.ToDouble(row[field]);
            }
            catch
            {
            }

            return 0.0;
        }

        public static double GetDataRowDouble(DataRow row, DataColumn col)
        {
            try
            {
                return Convert.ToDouble(row[col]);
            }
            catch
            {
            }

            return 0.0;
        }

        public static double GetDataRowDouble(DataRowView row, string field)
        {
            object val = row[field];

            if (Convert.IsDBNull(val))
                return 0.0;

            return Convert.ToDouble(val);
        }

        /// <summary>
        /// Date readers have no catch: DBNull maps to DateTime.MinValue, which callers can test
        /// for, and any other value Convert.ToDateTime can't handle throws.
        /// </summary>
        public static DateTime GetDataRowDateTime(DataRow row, string field)
        {
            object val = row[field];

            if (Convert.IsDBNull(val))
                return DateTime.MinValue;

            return Convert.ToDateTime(val);
        }

        public static DateTime GetDataRowDateTime(DataRow row, DataColumn col)
        {
            object val = row[col];

            if (Convert.IsDBNull(val))
                return DateTime.MinValue;

            return Convert.ToDateTime(val);
        }

        public static DateTime GetDataRowDateTime(DataRowView row, string field)
        {
            object val = row[field];

            if (Convert.IsDBNull(val))
                return DateTime.MinValue;

            return Convert.ToDateTime(val);
        }

        /// <summary>
        /// DBNull reads as false; strings must be "True" or "False" in any case for
        /// Convert.ToBoolean, while numbers give true when non-zero.
        /// </summary>
        public static bool GetDataRowBoolean(DataRow row, string field)
        {
            object val = row[field];

            if (!Convert.IsDBNull(val))
                return Convert.ToBoolean(val);

            return false;
        }

        public static bool GetDataRowBoolean(DataRow row, DataColumn col)
        {
            object val = row[col];

            if (!Convert.IsDBNull(val))
                return Convert.ToBoolean(val);

            return false;
        }

        public static bool GetDataRowBoolean(DataRowView row, string field)
        {
            object val = row[field];

            if (!Convert.IsDBNull(val))
                return Convert.ToBoolean(val);

            return false;
        }

        #endregion

        #region Safe Conversions
        /// <summary>
        /// Every exception is swallowed and zero returned: null already converts to 0 through
        /// Convert itself, while DBNull, text like "abc" or an out-of-range value land in the
        /// catch.
        /// </summary>
        public static decimal SafeConvertDecimal(object val)
        {
            try
            {
                return Convert.ToDecimal(val);
            }
            catch
            {
            }

            return Decimal.Zero;
        }

        public static int SafeConvertInt(object val)
        {
            try
            {
                return Convert.ToInt32(val);
            }
            catch
            {
            }

            return 0;
        }

        public static double SafeConvertDouble(object val)
        {
            try
            {
                return Convert.ToDouble(val);
            }
            catch
            {
            }

            return 0.0;
        }

        /// <summary>
        /// Falls back to DateTime.MinValue, the same value the row date readers use for DBNull.
        /// </summary>
        public static DateTime SafeConvertDateTime(object val)
        {
            try
            {
                return Convert.ToDateTime(val);
            }
            catch
            {
            }

            return DateTime.MinValue;
        }
        #endregion

        #region DataColumnExtractions

        /// <summary>
        /// Joins the column's non-DBNull values in row order. A delimiter goes in only once the
        /// builder holds text, so an empty first value adds none: rows "", "a", DBNull, "b" give
        /// "a,b".
        /// </summary>
        public static string GetDelimitedColumnData(DataTable table, string field, string delimiter)
        {
            StringBuilder sb = new StringBuilder();
            foreach (DataRow row in table.Rows)
            {
                if (!Convert.IsDBNull(row[field]))
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(delimiter);
                    }
                    sb.Append(row[field].ToString());
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Comma is the default delimiter.
        /// </summary>
        public static string GetDelimitedColumnData(DataTable table, string field)
        {
            return GetDelimitedColumnData(table, field, ",");
        }

        /// <summary>
        /// Same DBNull filter as GetDelimitedColumnData, but each value becomes its own string
        /// entry.
        /// </summary>
        public static ArrayList GetArrayListColumnData(DataTable table, string field)
        {
            ArrayList list = new ArrayList();
            foreach (DataRow row in table.Rows)
            {
                if (!Convert.IsDBNull(row[field]))
                {
                    list.Add(row[field].ToString());
                }
            }
            return list;
        }
        #endregion
        #region String Functions
        /// <summary>
        /// Linear scan with ordinal, case-sensitive equality; returns the first matching index or
        /// -1, and a null stringToFind matches a null element.
        /// </summary>
        public static int FindStringInArray(string[] stringList, string stringToFind)
        {
            for (int i = 0; i < stringList.Length; i++)
            {
                if (stringList[i] == stringToFind)
                {
                    return i;
                }
            }
            return -1;
        }

        public static string[] SplitDelimited(string str, char delimiter)
        {
            return SplitDelimited(str, delimiter, false);
        }

        // this will deal with quotes and delimiters which is good
        public static string[] SplitDelimited(string str, char delimiter, bool keepQuotes)
        {
            // Split a string delimited by characters, but
            // ignore characters between double quotes.
            ArrayList words = new ArrayList();

            // Manually split the string.
            // Examine the characters in the string.
            bool inQuotes = false;
            // A field counts as quoted only when its very first character is a double quote; the
            // flag is set there and cleared when a delimiter follows a closing quote.
            int wordStart = 0;
            // Trace for a,"b,c",d with ',': the comma at 1 emits a; index 2 opens quotes; the
            // comma at 4 is skipped because the previous char is b; the comma at 7 follows a
            // quote, so b,c is emitted; d is added after the loop. Result a | b,c | d.
            for (int i = 0; i < str.Length; i++)
            {
                if (i == wordStart && str[i] == '"')
                {
                    inQuotes = true;
                }
                else if (str[i] == delimiter)
                {
                    if (!inQuotes)
                    {
                        // This comma is a delimiter. Add the text up to this point.
                        words.Add(str.Substring(wordStart, i - wordStart).Replace("\"\"", "\""));
                        wordStart = i + 1;
                    }
                    else if (wordStart + 1 < i && str[i - 1] == '"')
                    {
                        // This comma is inside double quotes.
                        // The double quotes are the first and last
                        // characters in this entry.
                        // It's OK to have a comma here.
                        if (keepQuotes)
                        {
                            // keepQuotes keeps the surrounding quotes; in both branches doubled
                            // quotes collapse to one, so "say ""hi""" yields say "hi".
                            words.Add(str.Substring(wordStart, i - wordStart).Replace("\"\"", "\""));
                        }
                        else
                        {
                            // Starts one past the opening quote and drops two from the length, one
                            // for each quote.
                            words.Add(str.Substring(wordStart + 1, i - wordStart - 2).Replace("\"\"", "\""));
                        }
                        // Resets for the next field, whose first character may open a new quoted
                        // field.
                        wordStart = i + 1;
                        inQuotes = false;
                    }
                }
            }

            // Add the last remaining word.
            if (inQuotes && wordStart + 1 < str.Length && str[str.Length - 1] == '"')
            {
                // The last field counts as quoted only if it opened with a quote and the string
                // ends with one.
                if (keepQuotes)
                {
                    words.Add(str.Substring(wordStart, str.Length - wordStart).Replace("\"\"", "\""));
                }
                else
                {
                    words.Add(str.Substring(wordStart + 1, str.Length - wordStart - 2).Replace("\"\"", "\""));
                }
            }
            else
            {
                // Unquoted or unterminated last field is taken as-is, so "abc with no closing
                // quote keeps its leading quote. A trailing delimiter adds an empty last field,
                // and empty input gives one empty string.
                words.Add(str.Substring(wordStart).Replace("\"\"", "\""));
            }

            // return the array
            return (string[])words.ToArray(typeof(string));
        }

        /// <summary>
        /// Comma split with surrounding quotes removed.
        /// </summary>
        public static string[] SplitCSV(string str)
        {
            return SplitDelimited(str, ',');
        }

        /// <summary>
        /// Joins each item's ToString in enumeration order; the delimiter test uses builder length,
        /// so leading empty strings add no delimiter.
        /// </summary>
        public static string MergeArrayUsingDelimiter(ArrayList items, string delimiter)
        {
            StringBuilder sb = new StringBuilder();
            foreach (object o in items)
            {
                if (sb.Length > 0)
                {
                    sb.Append(delimiter);
                }
                sb.Append(o.ToString());
            }
            return sb.ToString();
        }

        public static string MergeListUsingDelimiter(List<string> items, string delimiter)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string s in items)
            {
                if (sb.Length > 0)
                {
                    sb.Append(delimiter);
                }
                sb.Append(s);
            }
            return sb.ToString();
        }

        public static string MergeListUsingDelimiter(string[] items, string delimiter)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string s in items)
            {
                if (sb.Length > 0)
                {
                    sb.Append(delimiter);
                }
                sb.Append(s);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Integers never produce empty text, so n items give exactly n-1 delimiters: 1, 2, 3 with
        /// ", " gives "1, 2, 3".
        /// </summary>
        public static string MergeListUsingDelimiter(List<int> items, string delimiter)
        {
            StringBuilder sb = new StringBuilder();
            foreach (int i in items)
            {
                if (sb.Length > 0)
                {
                    sb.Append(delimiter);
                }
                sb.Append(i);
            }
            return sb.ToString();
        }

        public static string MergeListUsingDelimiter(int[] items, string delimiter)
        {
            StringBuilder sb = new StringBuilder();
            foreach (int i in items)
            {
                if (sb.Length > 0)
                {
                    sb.Append(delimiter);
                }
                sb.Append(i);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Lower-cases everything, then capitalises the first ASCII a-z letter after each character
        /// that is neither letter nor digit. Digits and non-ASCII letters leave the capital
        /// pending, so "1ST PLACE" becomes "1St Place".
        /// </summary>
        public static string GetMixedCase(string text)
        {
            bool upperCaseIt = true;

            StringBuilder sb = new StringBuilder();
            sb.Append(text.ToLower());

            // The bound comes from the original text, relying on ToLower keeping the length.
            int length = text.Length;
            for (int i = 0; i < length; i++)
            {
                char c = sb[i];
                if (Char.IsLetterOrDigit(c))
                {
                    if (upperCaseIt && c >= 'a' && c <= 'z')
                    {
                        // ASCII shift: subtract 97 ('a'), add 65 ('A'), so 'm' (109) becomes 'M'
                        // (77).
                        sb[i] = Convert.ToChar(c - 97 + 65);
                        upperCaseIt = false;
                    }
                }
                else
                {
                    upperCaseIt = true;
                }
            }

            return sb.ToString();
        }

        #endregion
        #region File Related

        /// <summary>
        /// Writes tab-separated text: a header line of column names, then one line per row in table
        /// order. Values go through ToString with no quoting, DBNull appends as empty text, and
        /// StreamWriter overwrites any existing file.
        /// </summary>
        public static void WriteTableToDelimitedFile(string fileName, DataTable data)
        {
            using (StreamWriter sw = new StreamWriter(fileName))
            {
                StringBuilder sb = new StringBuilder();
                foreach (DataColumn col in data.Columns)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append('\t');
                    }
                    sb.Append(col.ColumnName);
                }
                sw.WriteLine(sb);

                foreach (DataRow dr in data.Rows)
                {
                    // A fresh builder per row so the previous line's text is not written again.
                    sb = new StringBuilder();
                    foreach (DataColumn col in data.Columns)
                    {
                        if (sb.Length > 0)
                        {
                            sb.Append('\t');
                        }
                        sb.Append(dr[col]);
                    }
                    sw.WriteLine(sb);
                }
            }

        }
        #endregion

        #region Password generator
        /// <summary>
        /// Builds a pronounceable password from consonant and vowel choices driven by a
        /// cryptographic generator. Each pass appends one or two letters, so the result can exceed
        /// lengthToGenerate: four passes of consonant, vowel, double, vowel might give "basso".
        /// </summary>
        public static string CreateEasyToReadPassword(string nameSeed,
            int lengthToGenerate)
        {
            using (RNGCryptoServiceProvider rand = new RNGCryptoServiceProvider())
            {
                StringBuilder remainingPassword = new StringBuilder();

                bool lastWasConsonant = false;
                for (int i = 0; i < lengthToGenerate; i++)
                {
                    // One draw in [0,1) picks the branch: after a vowel, below .15 doubles a
                    // consonant, .15 to .95 gives one consonant, the rest a vowel. The first
                    // letter has no doubling option, so it is a consonant 95% of the time.
                    double whatToGenerate = NextSecureDouble(rand);

                    //
                    // randomly generate a vowel or consonant, avoid
                    // back to back vowels and only put the same 
                    // consonant next to itself (never the same vowels
                    // back to back)
                    //

                    // put the same character back to back (but not for vowels)
                    if (remainingPassword.Length > 0 &&
                        !lastWasConsonant &&
                        whatToGenerate < .15)
                    {
                        string doubleLetter = "bdfglmnpst";

                        char letterToUse =
                            doubleLetter[NextSecureInt(rand, doubleLetter.Length)];

                        remainingPassword.Append(letterToUse);
                        remainingPassword.Append(letterToUse);

                        // A doubled pair counts as one consonant, so the next pass yields a vowel.
                        lastWasConsonant = true;
                    }
                    // generate a consonant
                    else if (!lastWasConsonant && whatToGenerate < .95)
                    {
                        string consonantSounds = "bcdfghklmnpqrstv";

                        char letterToUse = consonantSounds[NextSecureInt(rand, consonantSounds.Length)];

                        remainingPassword.Append(letterToUse);

                        lastWasConsonant = true;
                    }
                    // otherwise generate a vowel
                    else
                    {
                        // Reached whenever the previous letter was a consonant, because both
                        // earlier tests need lastWasConsonant false; two different consonants
                        // never sit side by side.
                        string vowelSounds = "aeiou";
                        char letterToUse = vowelSounds[NextSecureInt(rand, vowelSounds.Length)];

                        remainingPassword.Append(letterToUse);

                        lastWasConsonant = false;
                    }
                }
                return remainingPassword.ToString();
            }
        }

        /// <summary>
        /// Reads four random bytes as an unsigned integer and takes it modulo maxValue, giving an
        /// index in [0, maxValue); maxValue must be positive or the modulo divides by zero.
        /// </summary>
        private static int NextSecureInt(RNGCryptoServiceProvider rand, int maxValue)
        {
            byte[] bytes = new byte[4];
            rand.GetBytes(bytes);
            return (int)(BitConverter.ToUInt32(bytes, 0) % (uint)maxValue);
        }

        /// <summary>
        /// Divides a random 32-bit unsigned value by 2^32, giving a double in [0, 1); the largest
        /// value 4294967295 stays just below 1.
        /// </summary>
        private static double NextSecureDouble(RNGCryptoServiceProvider rand)
        {
            byte[] bytes = new byte[4];
            rand.GetBytes(bytes);
            return BitConverter.ToUInt32(bytes, 0) / 4294967296.0;
        }
        #endregion

        #region Password Salt/Hashing
        /// <summary>
        /// 32 random bytes in Base64 give a 44-character salt ending in one '='; the same string
        /// must be passed back to CreateHashedPassword to reproduce a hash.
        /// </summary>
        public static string CreatePasswordSalt()
        {
            RNGCryptoServiceProvider provider = new RNGCryptoServiceProvider();
            byte[] byteBucket = new byte[32];
            provider.GetBytes(byteBucket);
            return Convert.ToBase64String(byteBucket);
        }


        /// <summary>
        /// Prepends the salt to the password and hashes the combined string with SHA1 through the
        /// ASP.NET helper, which returns the digest as 40 hex characters.
        /// </summary>
        public static string CreateHashedPassword(string salt, string password)
        {
            return FormsAuthentication.HashPasswordForStoringInConfigFile(
                salt + password, "SHA1");
        }
        #endregion


        #region String Formatting

        /// <summary>
        /// Returns s unchanged when it fits, else cuts back to a word boundary at or before
        /// length-3 and adds "...". For "hello big world" with length 10 the scan starts at 'i'
        /// (7), passes the space at 5, stops at 'o' (4) and returns "hello...".
        /// </summary>
        public static string TruncateStringWithEllipses(string s, int length)
        {
            if (s == null || s.Length <= length)
                return s;

            // need to clip out at least three characters
            int pos = length - 3;
            // Set once whitespace is seen, so the scan returns at the first non-space to its left
            // and trailing spaces are dropped.
            bool seenWhitespace = false;

            // find the last whitespace
            while (pos > 0)
            {
                bool ws = Char.IsWhiteSpace(s[pos]);
                if (ws)
                {
                    seenWhitespace = true;
                }
                else if (seenWhitespace)
                {
                    return s.Substring(0, pos + 1) + "...";
                }
                // Index 0 is never inspected; with no boundary found the hard cut keeps length-3
                // characters, so length must be at least 3 for Substring.
                pos--;
            }

            // no whitespace, cut off letters
            return s.Substring(0, length - 3) + "...";
        }


        /// <summary>
        /// Hard cut with no marker; null and strings no longer than length come back as given.
        /// </summary>
        public static string TruncateString(string s, int length)
        {
            if (s == null || s.Length <= length)
                return s;

            return s.Substring(0, length);
        }

        #endregion

        /// <summary>
        /// Creates each missing level of a backslash-separated path in turn. For C:\Data\Logs the
        /// checks run on "C:", "C:\Data" and "C:\Data\Logs", a backslash being appended after each
        /// level. Empty segments from leading or doubled backslashes are skipped.
        /// </summary>
        public static void CreateDirectory(string directory)
        {
            if (Directory.Exists(directory))
                return;

            string[] dirs = directory.Split('\\');
            StringBuilder dirBuilder = new StringBuilder();

            for (int i = 0; i < dirs.Length; i++)
            {
                if (dirs[i] != String.Empty)
                {
                    dirBuilder.Append(dirs[i]);
                    if (!Directory.Exists(dirBuilder.ToString()))
                    {
                        // Only SecurityException is caught; any other failure stops the walk at
                        // the level that failed.
                        try
                        {
                            Directory.CreateDirectory(dirBuilder.ToString());
                        }
                        catch (System.Security.SecurityException)
                        {
                            if (i == (dirs.Length - 1))
                            {
                                // only rethrow the exception if it's the last
                                // directory to create (we don't have rights
                                // to make it so it just doesn't exist)
                                throw;
                            }
                        }
                    }
                    dirBuilder.Append(@"\");
                }
            }
        }

        /// <summary>
        /// does a string contain any of the other array elements
        /// </summary>
        /// <param name="s">passed in string to look at</param>
        /// <param name="matches">list of matches to compare to the above string</param>
        /// <returns></returns>
        public static bool StringContainsAny(string s, string[] matches)
        {
            // Ordinal substring test for each candidate in order, stopping at the first hit; an
            // empty matches array gives false, and an empty candidate always matches.
            foreach (string match in matches)
            {
                if (s.Contains(match))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Names are copied first because removing from table.Columns while enumerating it would
        /// break the enumerator. Each name is lower-cased before the exact lookup, so columnsToKeep
        /// must be lower case: "ID" survives only if "id" is listed.
        /// </summary>
        public static void RemoveColumnsFromTable(DataTable table, string[] columnsToKeep)
        {
            List<string> deletionList = new List<string>();
            foreach (DataColumn col in table.Columns)
            {
                deletionList.Add(col.ColumnName);
            }
            foreach (string columnName in deletionList)
            {
                if (Util.FindStringInArray(columnsToKeep, columnName.ToLower()) < 0)
                {
                    table.Columns.Remove(columnName);
                }
            }
        }

        #region HTML Utility methods

        // Strip all the html tags using a regular expression
        public static string StripHTML(string s, bool convertEscapedHtmlToText)
        {
            // Non-greedy match from '<' to the nearest '>'; (.|\n) is needed because '.' skips
            // newlines, so tags spanning lines are removed too. A '<' with no later '>' stays.
            string strHTMLStripPattern = "<(.|\\n)*?>";
            string result = Regex.Replace(s, strHTMLStripPattern, string.Empty);

            // Only these four named entities are decoded; numeric and other entities stay as
            // written.
            if (convertEscapedHtmlToText)
            {
                result = result.Replace("&nbsp;", " ");
                result = result.Replace("&amp;", "&");
                result = result.Replace("&lt;", "<");
                result = result.Replace("&gt;", ">");
            }

            return result;
        }

        #endregion

        #region Resize and compress JPGs
        /// <summary>
        /// Fits the image inside maxWidth x maxHeight keeping aspect, dividing by the larger ratio.
        /// 1600x1200 into 800x800: ratios 2 and 1.5, result 800x600. Smaller images grow: 400x300
        /// gives 0.5 and 0.375, also 800x600. Sizes truncate toward zero.
        /// </summary>
        public static System.Drawing.Image ResizeImage(System.Drawing.Image img, int maxWidth, int maxHeight)
        {
            double xRatio = (double)img.Width / (double)maxWidth;
            double yRatio = (double)img.Height / (double)maxHeight;
            double maxRatio = Math.Max(xRatio, yRatio);

            int newWidth = (int)(img.Width / maxRatio);
            int newHeight = (int)(img.Height / maxRatio);

            Bitmap newImage = new Bitmap(newWidth, newHeight);
            // Copies the source DPI when known; otherwise the new bitmap keeps its default
            // resolution.
            if (img.HorizontalResolution > 0 && img.VerticalResolution > 0) newImage.SetResolution(img.HorizontalResolution, img.VerticalResolution);

            using (Graphics g = Graphics.FromImage(newImage))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                // Draws the whole source into the new bounds; the returned bitmap is independent
                // of img and the caller must dispose it.
                g.DrawImage(img, 0, 0, newWidth, newHeight);
                g.Dispose();
            }
            return newImage;
        }

        /// <summary>
        /// The loaded bitmap is disposed on return; the result was drawn into a separate bitmap, so
        /// it stays usable.
        /// </summary>
        public static System.Drawing.Image ResizeImage(string sourceFileName, int maxWidth, int maxHeight)
        {
            using (Bitmap img = new Bitmap(sourceFileName))
            {
                return ResizeImage(img, maxWidth, maxHeight);
            }
        }

        /// <summary>
        /// JPEG shortcuts; quality goes to the Quality encoder parameter, for which JPEG takes 0 to
        /// 100.
        /// </summary>
        public static void ResizeImage(string sourceFileName, string destFileName, int maxWidth, int maxHeight, long quality)
        {
            ResizeImage(sourceFileName, destFileName, maxWidth, maxHeight, quality, "image/jpeg");
        }

        public static void ResizeImage(Image img, string destFileName, int maxWidth, int maxHeight, long quality)
        {
            ResizeImage(img, destFileName, maxWidth, maxHeight, quality, "image/jpeg");
        }


        /// <summary>
        /// Loads, resizes, then saves with the encoder found for mimeType; the resized image is
        /// disposed once written.
        /// </summary>
        public static void ResizeImage(string sourceFileName, string destFileName, int maxWidth, int maxHeight, long quality, string mimeType)
        {
            using (Image img = ResizeImage(sourceFileName, maxWidth, maxHeight))
            {
                ImageCodecInfo info = GetImageEncoderInfo(mimeType);
                EncoderParameters parameters = new EncoderParameters(1);
                EncoderParameter param = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
                parameters.Param[0] = param;

                img.Save(destFileName, info, parameters);
            }
        }

        public static void ResizeImage(System.Drawing.Image img, string destFileName, int maxWidth, int maxHeight, long quality, string mimeType)
        {
            using (Image resizedImage = ResizeImage(img, maxWidth, maxHeight))
            {
                ImageCodecInfo info = GetImageEncoderInfo(mimeType);
                EncoderParameters parameters = new EncoderParameters(1);
                EncoderParameter param = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
                parameters.Param[0] = param;

                resizedImage.Save(destFileName, info, parameters);
            }
        }

        /// <summary>
        /// Exact, case-sensitive match on the installed encoder's MIME type, such as "image/jpeg";
        /// returns null when none matches.
        /// </summary>
        public static ImageCodecInfo GetImageEncoderInfo(string mimeType)
        {
            ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
            for (int i = 0; i < encoders.Length; i++)
            {
                if (encoders[i].MimeType == mimeType)
                {
                    return encoders[i];
                }
            }

            return null;
        }

        #endregion

        /// <summary>
        /// Recurses into InnerException first, so the innermost exception is at the top and the
        /// outer one last. Each entry is "[Type: message]", then the stack trace with "   at "
        /// shortened to three spaces, then a blank line.
        /// </summary>
        public static string GetExceptionMessage(Exception ex)
        {
            StringBuilder sb = new StringBuilder();
            if (ex.InnerException != null)
            {
                sb.Append(GetExceptionMessage(ex.InnerException));
            }
            sb.Append("[");
            sb.Append(ex.GetType().Name);
            sb.Append(": ");
            if (ex.Message != null)
            {
                sb.Append(ex.Message);
            }
            sb.Append("]\r\n");
            if (ex.StackTrace != null)
            {
                sb.Append(ex.StackTrace.Replace("   at ", "   "));
            }
            sb.Append("\r\n\r\n");

            return sb.ToString();
        }

        #region XML Helper Methods

        /// <summary>
        /// Element with no text.
        /// </summary>
        public static XmlNode AddNode(XmlNode root, string name)
        {
            return AddNode(root, name, null);
        }

        /// <summary>
        /// Creates the element through root.OwnerDocument, which is null for an XmlDocument itself,
        /// so root must be a node inside a document such as its DocumentElement. Returns the
        /// appended child for chaining.
        /// </summary>
        public static XmlNode AddNode(XmlNode root, string name, string val)
        {
            XmlNode child = root.OwnerDocument.CreateElement(name);
            if (val != null)
            {
                child.InnerText = val;
            }
            return root.AppendChild(child);
        }

        /// <summary>
        /// Appending a name already present replaces the old attribute; root needs a non-null
        /// Attributes collection, which in practice means an element.
        /// </summary>
        public static XmlAttribute AddAttribute(XmlNode root, string name, string val)
        {
            XmlAttribute attrib = root.OwnerDocument.CreateAttribute(name);
            attrib.Value = val;
            return root.Attributes.Append(attrib);
        }

        /// <summary>
        /// Writes lower-case "true"/"false" instead of bool.ToString's "True"/"False".
        /// </summary>
        public static XmlAttribute AddAttribute(XmlNode root, string name, bool val)
        {
            return AddAttribute(root, name, (val ? "true" : "false"));
        }

        #endregion


        /// <summary>
        /// Maps accented Latin letters from a fixed table to plain ones, one replacement at a time
        /// in order; æ, ø, ö, œ and others become two or more letters, so the string can grow.
        /// </summary>
        public static string RemoveDiacritics(string str)
        {
            // "à" 
            str = str.Replace('à', 'a');
            str = str.Replace('À', 'A');
            // "â"
            str = str.Replace('â', 'a');
            str = str.Replace('Â', 'A');
            // "ä" 
            str = str.Replace('ä', 'a');
            str = str.Replace('Ä', 'A');
            // "á" 
            str = str.Replace('á', 'a');
            str = str.Replace('Á', 'A');
            // "ã"
            str = str.Replace('ã', 'a');
            str = str.Replace('Ã', 'A');
            // "å" 
            str = str.Replace('å', 'a');
            str = str.Replace('Å', 'A');
            // "æ"
            str = str.Replace("æ", "ae");
            str = str.Replace("Æ", "AE");
            // "ç" 
            str = str.Replace('ç', 'c');
            str = str.Replace('Ç', 'C');
            // "é"
            str = str.Replace('é', 'e');
            str = str.Replace('É', 'E');
            // "è"
            str = str.Replace('è', 'e');
            str = str.Replace('È', 'E');
            // "ê" 
            str = str.Replace('ê', 'e');
            str = str.Replace('Ê', 'E');
            // "ë" 
            str = str.Replace('ë', 'e');
            str = str.Replace('Ë', 'E');
            // "ð" 
            str = str.Replace("ð", "eth"); // Lower case Eth
            str = str.Replace("Ð", "ETH"); // Upper case Eth
            // "ì" 
            str = str.Replace('ì', 'i');
            str = str.Replace('Ì', 'I');
            // "î" 
            str = str.Replace('î', 'i');
            str = str.Replace('Î', 'I');
            // "ï" 
            str = str.Replace('ï', 'i');
            str = str.Replace('Ï', 'I');
            str = str.Replace('ı', 'i');
            str = str.Replace('İ', 'I');
            str = str.Replace('ğ', 'g');
            str = str.Replace('Ğ', 'G');
            str = str.Replace('ş', 's');
            str = str.Replace('Ş', 'S');
            // "ñ"
            str = str.Replace('ñ', 'n');
            // "ò" 
            str = str.Replace('ò', 'o');
            str = str.Replace('Ò', 'O');
            // "ô" 
            str = str.Replace('ô', 'o');
            str = str.Replace('Ô', 'O');
            // "ó" 
            str = str.Replace('ó', 'o');
            str = str.Replace('Ó', 'O');
            // "õ"
            str = str.Replace('õ', 'o');
            str = str.Replace('Õ', 'O');
            // "ø" 
            str = str.Replace("ø", "oe");
            str = str.Replace("Ø", "OE");
            // "ö" 
            str = str.Replace("ö", "oe");
            str = str.Replace("Ö", "OE");
            // Oxlig "œ" 
            str = str.Replace("œ", "oe");
            str = str.Replace("Œ", "OE");
            // "Þ" 
            str = str.Replace("Þ", "th");
            str = str.Replace("þ", "TH");
            // Non-British characters 
            // "ù" 
            str = str.Replace('ù', 'u');
            str = str.Replace('Ù', 'U');
            // "û" 
            str = str.Replace('û', 'u');
            str = str.Replace('Û', 'U');
            // "ú" 
            str = str.Replace('ú', 'u');
            str = str.Replace('Ú', 'U');
            // "ü" 
            str = str.Replace('ü', 'u');
            str = str.Replace('Ü', 'U');
            // "ƿ"
            str = str.Replace('ƿ', 'w');
            str = str.Replace('Ƿ', 'W');
            // "ý" 
            str = str.Replace('ý', 'y');
            str = str.Replace('Ý', 'Y');
            str = str.Replace('ȳ', 'y');
            // "ÿ" 
            str = str.Replace('ÿ', 'y');

            // Final pass encodes with the ISO-8859-8 code page and decodes the bytes as UTF-8.
            // ASCII maps to the same bytes in both, so it passes unchanged; characters the code
            // page can't encode are replaced by the encoder's fallback.
            byte[] b = Encoding.GetEncoding("ISO-8859-8").GetBytes(str);
            return Encoding.UTF8.GetString(b);
        }


        /// <summary>
        /// Inserts breakCode so no space-free run exceeds maxSegmentLength, and before each '-',
        /// '_' and each upper-case letter that follows a non-upper one. "abcdefg" with max 3 gives
        /// "abc", break, "def", break, "g".
        /// </summary>
        public static string InsertWrapCharacters(string str, int maxSegmentLength, string breakCode)
        {
            StringBuilder sb = new StringBuilder();

            // keep track of how long the current segment is
            int curSegmentLength = 0;
            // keep track of whether the last character was lower case
            // we need to insert these segment breaks in places like "AsDf" into "As<br />Df"
            bool lastWasLower = false;

            foreach (char c in str)
            {
                bool forceBreak;

                switch (c)
                {
                    case ' ':
                        // certain characters will force us to restart the segment counter anyway,
                        // these include " " (whitespace can wrap so, there is no forced break regardless of its position)
                        sb.Append(c);
                        curSegmentLength = 0;
                        lastWasLower = false;
                        continue;
                    case '-':
                    case '_':
                        // or the current character might have forced a break
                        forceBreak = true;
                        break;
                    default:
                        // lastWasLower is set for any non-upper char, digits included, so "2D"
                        // gets a break before D.
                        forceBreak = (Char.IsUpper(c) && lastWasLower);
                        break;

                }

                // check to see if we need to add a forced break
                if (forceBreak)
                {
                    sb.Append(breakCode);
                    curSegmentLength = 1; // we append the character afterwards
                    sb.Append(c);
                    lastWasLower = false;
                    continue;
                }

                // see if we've reached the maximum length
                if (curSegmentLength >= maxSegmentLength)
                {
                    // The break goes before the character that would overflow; the counter
                    // restarts and that character bumps it to 1 just below.
                    sb.Append(breakCode);
                    curSegmentLength = 0;
                }

                curSegmentLength++;
                sb.Append(c);

                lastWasLower = !Char.IsUpper(c);
            }

            return sb.ToString();
        }

        #region 4.6.0

        /// <summary>
        /// One column per public instance property of T, then one row per list item. The same props
        /// array drives columns and values, so they line up whatever order GetProperties returns.
        /// Nullable&lt;X&gt; properties become X columns because DataColumn rejects Nullable types.
        /// </summary>
        public static DataTable ListToTable<T>(List<T> rows)
        {
            DataTable dt = new DataTable();
            PropertyInfo[] props = typeof(T).GetProperties();
            Array.ForEach<PropertyInfo>(props, p => dt.Columns.Add(p.Name, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType));
            foreach (T iItem in rows)
            {
                object[] values = new object[props.Length];
                for (int i = 0; i < values.Length; i++)
                {
                    // Reads each property by reflection; an empty list gives a table with columns
                    // but no rows.
                    values[i] = props[i].GetValue(iItem, null);
                }

                dt.Rows.Add(values);
            }
            return dt;
        }

        #endregion
    }
}
