// A small working replacement for the "Arabic Support" Unity plugin (not its code): Unity's text draws
// letters one by one from left to right, so Arabic text is given its joined letter forms and its order is turned.
using System;
using System.Linq;
using System.Text;

namespace ArabicSupport
{
    public static class ArabicFixer
    {
        // For each letter from U+0621 to U+064A: its isolated form in Arabic Presentation Forms-B, and how it joins
        // ('d' on both sides: isolated, final, initial, medial follow each other; 'r' to the letter before only: isolated, final).
        static readonly (char letter, int isolated, char joins)[] forms =
        {
            ('\u0621', 0xFE80, 'n'), ('\u0622', 0xFE81, 'r'), ('\u0623', 0xFE83, 'r'), ('\u0624', 0xFE85, 'r'), ('\u0625', 0xFE87, 'r'),
            ('\u0626', 0xFE89, 'd'), ('\u0627', 0xFE8D, 'r'), ('\u0628', 0xFE8F, 'd'), ('\u0629', 0xFE93, 'r'), ('\u062A', 0xFE95, 'd'),
            ('\u062B', 0xFE99, 'd'), ('\u062C', 0xFE9D, 'd'), ('\u062D', 0xFEA1, 'd'), ('\u062E', 0xFEA5, 'd'), ('\u062F', 0xFEA9, 'r'),
            ('\u0630', 0xFEAB, 'r'), ('\u0631', 0xFEAD, 'r'), ('\u0632', 0xFEAF, 'r'), ('\u0633', 0xFEB1, 'd'), ('\u0634', 0xFEB5, 'd'),
            ('\u0635', 0xFEB9, 'd'), ('\u0636', 0xFEBD, 'd'), ('\u0637', 0xFEC1, 'd'), ('\u0638', 0xFEC5, 'd'), ('\u0639', 0xFEC9, 'd'),
            ('\u063A', 0xFECD, 'd'), ('\u0641', 0xFED1, 'd'), ('\u0642', 0xFED5, 'd'), ('\u0643', 0xFED9, 'd'), ('\u0644', 0xFEDD, 'd'),
            ('\u0645', 0xFEE1, 'd'), ('\u0646', 0xFEE5, 'd'), ('\u0647', 0xFEE9, 'd'), ('\u0648', 0xFEED, 'r'), ('\u0649', 0xFEEF, 'r'),
            ('\u064A', 0xFEF1, 'd'),
        };
        // Lam before these alefs makes one letter (isolated form; the final one follows it).
        static readonly (char alef, int isolated)[] lamAlef = { ('\u0622', 0xFEF5), ('\u0623', 0xFEF7), ('\u0625', 0xFEF9), ('\u0627', 0xFEFB) };

        public static string Fix(string str)
        {
            return string.Join("\n", str.Split('\n').Select(FixLine));
        }

        static char Joins(string s, int i)
        {
            int f = Array.FindIndex(forms, x => x.letter == s[i]);
            return s[i] == '\u0640' ? 'd' : f < 0 ? 'n' : forms[f].joins;
        }

        // The letter before or after i, passing over the marks (harakat) written on letters.
        static int Next(string s, int i, int step)
        {
            for (i += step; i >= 0 && i < s.Length && s[i] >= '\u064B' && s[i] <= '\u0652'; i += step) { }
            return i;
        }

        static string FixLine(string line)
        {
            var shaped = new StringBuilder();
            for (int i = 0; i < line.Length; i++)
            {
                int f = Array.FindIndex(forms, x => x.letter == line[i]);
                if (f < 0) { shaped.Append(line[i]); continue; }
                int before = Next(line, i, -1), after = Next(line, i, 1);
                bool joinsBefore = before >= 0 && Joins(line, before) == 'd' && forms[f].joins != 'n';
                int ligature = line[i] == '\u0644' && after < line.Length ? Array.FindIndex(lamAlef, x => x.alef == line[after]) : -1;
                if (ligature >= 0)
                {
                    shaped.Append((char)(lamAlef[ligature].isolated + (joinsBefore ? 1 : 0)));
                    i = after;
                    continue;
                }
                bool joinsAfter = forms[f].joins == 'd' && after < line.Length && Joins(line, after) != 'n';
                int form = forms[f].joins != 'd' ? (joinsBefore ? 1 : 0) : (joinsBefore ? 1 : 0) + (joinsAfter ? 2 : 0);
                shaped.Append((char)(forms[f].isolated + form));
            }
            // Right to left: turn the line, but keep runs of Latin letters and digits in their own order.
            char[] turned = shaped.ToString().Reverse().ToArray();
            var result = new StringBuilder();
            for (int i = 0; i < turned.Length; i++)
            {
                int end = i;
                while (end < turned.Length && char.IsAscii(turned[end]) && char.IsLetterOrDigit(turned[end])) end++;
                if (end == i) { result.Append(turned[i]); continue; }
                result.Append(new string(turned, i, end - i).Reverse().ToArray());
                i = end - 1;
            }
            return result.ToString();
        }
    }
}
