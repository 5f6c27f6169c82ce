using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>The string table that ships in Core, against the IDs the parts' sources read from it.</summary>
    public class StringsTests
    {
        /// <summary>
        /// Every literal ID read through Strings.Strings.Get in the parts has a text
        /// (Res.Strings.Get reads the broker's settings instead and is left out).
        /// </summary>
        [Fact]
        public void EveryLiteralIdTheSourcesReadHasAText()
        {
            var get = new Regex(@"(?<!Res\.)\bStrings\.Get\(\s*""([^""\\]+)""\s*\)");
            var ids = Sources().SelectMany(s => get.Matches(s).Cast<Match>().Select(m => m.Groups[1].Value))
                .Distinct().ToList();
            Assert.True(ids.Count > 150, ids.Count + " IDs found");
            Assert.Empty(ids.Where(id => Strings.Strings.Get(id) == "").OrderBy(id => id));
        }

        /// <summary>
        /// The IDs that reach the table through the menu and tool-bar helpers have a text: the
        /// literal first argument of CToolButton (its text and tool tip), CMenuItem, CMenu, the
        /// MakeMenu/Make…WL/Mk…Menu builders and AddBtn, and the member names of the enums that a
        /// menu-building file turns into items by position (Enum.Parse).
        /// </summary>
        [Fact]
        public void EveryIdTheMenuAndToolBarHelpersShowHasAText()
        {
            var helper = new Regex(@"\b(?:new\s+(?:CToolButton|CMenuItem|CMenu)|Make\w*|Mk\w*Menu|AddBtn)\(\s*""([^""\\]+)""");
            var parsed = new Regex(@"\bEnum\.Parse\(typeof\((\w+)\)");
            var ids = new List<string>();
            foreach (var s in Sources())
            {
                ids.AddRange(helper.Matches(s).Cast<Match>().Select(m => m.Groups[1].Value));
                if (!Regex.IsMatch(s, @"new\s+(CMenu|ToolStripMenuItem)\(")) continue;
                foreach (var e in parsed.Matches(s).Cast<Match>().Select(m => m.Groups[1].Value).Distinct())
                {
                    var body = Regex.Match(s, @"\benum\s+" + e + @"\s*\{([^}]*)\}").Groups[1].Value;
                    ids.AddRange(Regex.Replace(body, @"//.*", "").Split(',')
                        .Select(m => m.Split('=')[0].Trim()).Where(m => m != ""));
                }
            }
            Assert.Contains("PICKER", ids);
            Assert.Contains("FDPP", ids);
            Assert.Empty(ids.Distinct().Where(id => Strings.Strings.Get(id) == "").OrderBy(id => id));
        }

        /// <summary>The C# sources of the parts (each folder with a src/, but the resource assembly Res).</summary>
        private static IEnumerable<string> Sources()
        {
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", ".."));
            return Directory.GetDirectories(root).Where(d => Directory.Exists(Path.Combine(d, "src")) && Path.GetFileName(d) != "Res")
                .SelectMany(d => Directory.GetFiles(d, "*.cs", SearchOption.AllDirectories))
                .Where(f => !Regex.IsMatch(f, @"[\\/](bin|obj)[\\/]"))
                .Select(File.ReadAllText);
        }
    }
}
