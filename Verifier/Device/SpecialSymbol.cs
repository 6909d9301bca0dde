/*
 * Stores display formatting inside a plain string by appending tag pairs after the text, with each
 * tag used as both the opening and the closing marker around its value, and reads that formatting
 * back. SetFormatString writes the pairs. The long GetFormatString strips them from one string,
 * returning the text before the first tag plus the decoded values. The short overload applies this
 * to each tab-separated column and returns the stripped text only when some column carried
 * formatting.
 */
namespace Verifier.Device
{
    using System;

    public class SpecialSymbol
    {
        public static readonly string Align = "<Align>";
        public static readonly string Font = "<Font>";
        public static readonly string ForeColor = "<ForeColor>";
        public static readonly string ItemSize = "<Size>";
        public static readonly string Special = "<Special>";
        public static readonly string XPositon = "<XPOS>";

        /// <summary>
        /// Null throws at the Length check. An empty string only clears realText and returns,
        /// leaving every other ref value as the caller passed it.
        /// </summary>
        public static void GetFormatString(string originalStr, ref string realText, ref string alignType, ref int itemSize, ref string foreColorType, ref int fontSize, ref int special)
        {
            if (originalStr.Length == 0)
            {
                realText = string.Empty;
            }
            else
            {
                string tagValue = "";
                int index = 0;
                int closingIndex = 0;
                // length ends as the smallest index at which any tag starts, so realText is
                // everything before the first tag, whatever order the tags come in.
                int length = originalStr.Length;
                index = originalStr.IndexOf(Align);
                if (index >= 0)
                {
                    if (index < length)
                    {
                        length = index;
                    }
                    // The value runs from the first to the last occurrence of the marker, so a
                    // value that contains its own marker is read up to its last copy. A lone
                    // marker has both at the same index, so no value is read, though the text is
                    // still cut there.
                    closingIndex = originalStr.LastIndexOf(Align);
                    if ((closingIndex > 0) && (closingIndex > index))
                    {
                        try
                        {
                            int startIndex = index + Align.Length;
                            int count = closingIndex - index - Align.Length;
                            tagValue = originalStr.Substring(startIndex, count);
                            // Align and ForeColor keep the caller's value when the tag is missing
                            // or empty, unlike the numeric outputs, which are reset first.
                            if (tagValue != "")
                            {
                                alignType = tagValue;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                // Reset before the search, so a missing tag, or a value that int.Parse rejects and
                // the catch swallows, leaves -1. Example: in "Total<Size>12<Size>" the markers sit
                // at 5 and 13, giving start 11, count 13 - 5 - 6 = 2 and value "12".
                itemSize = -1;
                index = originalStr.IndexOf(ItemSize);
                if (index >= 0)
                {
                    if (index < length)
                    {
                        length = index;
                    }
                    closingIndex = originalStr.LastIndexOf(ItemSize);
                    if ((closingIndex > 0) && (closingIndex > index))
                    {
                        try
                        {
                            int startIndex = index + ItemSize.Length;
                            int count = closingIndex - index - ItemSize.Length;
                            itemSize = int.Parse(originalStr.Substring(startIndex, count));
                        }
                        catch
                        {
                        }
                    }
                }
                index = originalStr.IndexOf(ForeColor);
                if (index >= 0)
                {
                    if (index < length)
                    {
                        length = index;
                    }
                    closingIndex = originalStr.LastIndexOf(ForeColor);
                    if ((closingIndex > 0) && (closingIndex > index))
                    {
                        try
                        {
                            int startIndex = index + ForeColor.Length;
                            int count = closingIndex - index - ForeColor.Length;
                            tagValue = originalStr.Substring(startIndex, count);
                            if (tagValue != "")
                            {
                                foreColorType = tagValue;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                // Same -1 default as itemSize.
                fontSize = -1;
                index = originalStr.IndexOf(Font);
                if (index >= 0)
                {
                    if (index < length)
                    {
                        length = index;
                    }
                    closingIndex = originalStr.LastIndexOf(Font);
                    if ((closingIndex > 0) && (closingIndex > index))
                    {
                        try
                        {
                            int startIndex = index + Font.Length;
                            int count = closingIndex - index - Font.Length;
                            fontSize = int.Parse(originalStr.Substring(startIndex, count));
                        }
                        catch
                        {
                        }
                    }
                }
                // The default for special is 0, not -1.
                special = 0;
                index = originalStr.IndexOf(Special);
                if (index >= 0)
                {
                    if (index < length)
                    {
                        length = index;
                    }
                    closingIndex = originalStr.LastIndexOf(Special);
                    if ((closingIndex > 0) && (closingIndex > index))
                    {
                        try
                        {
                            int startIndex = index + Special.Length;
                            int count = closingIndex - index - Special.Length;
                            special = int.Parse(originalStr.Substring(startIndex, count));
                        }
                        catch
                        {
                        }
                    }
                }
                // Example: "Total<Size>12<Size><Font>9<Font>" gives realText "Total", itemSize 12,
                // fontSize 9 and special 0.
                realText = originalStr.Substring(0, length);
            }
        }

        /// <summary>
        /// Tab separates columns. Each column is stripped separately, and a tab is put back after
        /// every column except the last.
        /// </summary>
        public static void GetFormatString(string originalStr, ref string realText)
        {
            // These locals carry values from one column into the next, because the long overload
            // only overwrites align and colour when a tag is found and resets nothing for an empty
            // column. fontSize starts at 10, not -1, so an empty first column counts as formatted.
            string fontType = "";
            int itemSize = 0;
            string foreColorType = "";
            int fontSize = 10;
            int special = 0;
            string[] strArray = originalStr.Split(new char[] { '\t' });
            string columnText = string.Empty;
            realText = "";
            bool anyFormatted = false;
            for (int i = 0; i < strArray.Length; i++)
            {
                GetFormatString(strArray[i], ref columnText, ref fontType, ref itemSize, ref foreColorType, ref fontSize, ref special);
                // Each test compares against the default the long overload leaves when a tag is
                // absent, so only a real value sets the flag; a size of 0 or a lone marker does
                // not.
                if ((((fontType.Length > 0) || (foreColorType.Length > 0)) || ((itemSize > 0) || (fontSize != -1))) || (special > 0))
                {
                    anyFormatted = true;
                }
                // Example: "A<Font>9<Font>\tB" yields "A" and then "B", so realText becomes
                // "A\tB".
                realText = realText + columnText;
                if ((strArray.Length > 1) && (i < (strArray.Length - 1)))
                {
                    realText = realText + "\t";
                }
            }
            // If no column carried a tag, the input is returned unchanged. Null input throws at
            // Split.
            if (!anyFormatted)
            {
                realText = originalStr;
            }
        }

        /// <summary>
        /// Appends the pairs in the fixed order Align, Size, ForeColor, Font, Special, which the
        /// reader does not depend on because it searches for each marker separately. Null or empty
        /// strings and zero numbers are left out, as is a non-positive specialFormat, but a
        /// negative size is written and read back unchanged. Example: ("Total", "", 12, null, 9)
        /// gives "Total&lt;Size&gt;12&lt;Size&gt;&lt;Font&gt;9&lt;Font&gt;".
        /// </summary>
        public static string SetFormatString(string originalStr, string alignType, int itemSize, string foreColorType, int fontSize, int specialFormat = 0)
        {
            string format = originalStr;
            if ((alignType != null) && (alignType != string.Empty))
            {
                format = format + Align + alignType + Align;
            }
            if (itemSize != 0)
            {
                format = format + ItemSize + itemSize.ToString() + ItemSize;
            }
            if ((foreColorType != null) && (foreColorType != string.Empty))
            {
                format = format + ForeColor + foreColorType + ForeColor;
            }
            if (fontSize != 0)
            {
                format = format + Font + fontSize.ToString() + Font;
            }
            if (specialFormat > 0)
            {
                format = format + Special + specialFormat.ToString() + Special;
            }
            return format;
        }
    }
}
