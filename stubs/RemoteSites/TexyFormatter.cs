using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace RemoteSites
{
    /// <summary>A plain subset of Texy markup: paragraphs, headings, lists, strong, emphasis and links.</summary>
    public static class TexyFormatter
    {
        private static readonly string Underlines = "#*=-";

        public static string ToHtml(string text, Dictionary<string, string> config)
        {
            int top = Setting(config, "headingModule.top", 1);
            bool dynamic = Setting(config, "headingModule.balancing", 1) == 1;
            bool underlined = Setting(config, "headingModule.allowed.underlined", 1) == 1;
            bool surrounded = Setting(config, "headingModule.allowed.surrounded", 1) == 1;
            bool merge = Setting(config, "mergeLines", 1) == 1;
            bool links = Setting(config, "linkModule.allowed.link", 1) == 1;
            string rel = Setting(config, "linkModule.forceNoFollow", 0) == 1 ? " rel=\"nofollow\"" : "";

            // blocks: [kind, level, content]; kind h = heading, u = list, p = paragraph
            List<Tuple<char, int, string>> blocks = new List<Tuple<char, int, string>>();
            foreach (string block in Regex.Split(text.Replace("\r\n", "\n").Trim('\n'), @"\n[ \t]*\n+"))
            {
                string[] lines = block.Split('\n').Select(l => l.TrimEnd()).Where(l => l.Length > 0).ToArray();
                if (lines.Length == 0) continue;
                Match h;
                if (underlined && lines.Length == 2 && Regex.IsMatch(lines[1], @"^([#*=-])\1{2,}$"))
                    blocks.Add(Tuple.Create('h', Underlines.IndexOf(lines[1][0]), lines[0].Trim()));
                else if (surrounded && lines.Length == 1 && (h = Regex.Match(lines[0], @"^(#{2,}|={2,})\s*(.+?)\s*\1?$")).Success)
                    blocks.Add(Tuple.Create('h', Math.Max(0, 7 - h.Groups[1].Length), h.Groups[2].Value));
                else if (lines.All(l => Regex.IsMatch(l, @"^[-*]\s+")))
                    blocks.Add(Tuple.Create('u', 0, string.Join("\n", lines.Select(l => "<li>" + Inline(Regex.Replace(l, @"^[-*]\s+", ""), links, rel) + "</li>"))));
                else
                    blocks.Add(Tuple.Create('p', 0, Inline(string.Join(merge ? "\n" : "<br />\n", lines.Select(l => l.Trim())), links, rel)));
            }

            List<int> levels = blocks.Where(b => b.Item1 == 'h').Select(b => b.Item2).Distinct().OrderBy(l => l).ToList();
            StringBuilder sb = new StringBuilder();
            foreach (var b in blocks)
            {
                if (b.Item1 == 'h')
                {
                    int level = Math.Min(6, top + (dynamic ? levels.IndexOf(b.Item2) : b.Item2));
                    sb.Append("<h" + level + ">" + Inline(b.Item3, links, rel) + "</h" + level + ">\n\n");
                }
                else if (b.Item1 == 'u') sb.Append("<ul>\n" + b.Item3 + "\n</ul>\n\n");
                else sb.Append("<p>" + b.Item3 + "</p>\n\n");
            }
            return sb.ToString().TrimEnd('\n') + "\n";
        }

        private static int Setting(Dictionary<string, string> config, string key, int fallback)
        {
            string v;
            int n;
            return config.TryGetValue(key, out v) && int.TryParse(v, out n) ? n : fallback;
        }

        private static string Inline(string s, bool links, string rel)
        {
            s = s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
            if (links)
                s = Regex.Replace(s, "\"([^\"]+)\":((?:https?://|www\\.)[^\\s\"<]*[^\\s\"<.,;:!?)])", m => "<a href=\"" + m.Groups[2].Value + "\"" + rel + ">" + m.Groups[1].Value + "</a>");
            s = Regex.Replace(s, @"\*\*(?=\S)(.+?)(?<=\S)\*\*", "<strong>$1</strong>");
            return Regex.Replace(s, @"(?<![*\w])\*(?=\S)([^*]+?)(?<=\S)\*(?![*\w])", "<em>$1</em>");
        }
    }
}
