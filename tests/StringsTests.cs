using System;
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
        /// Every literal ID read through Strings.Strings.Get in the numbered parts has a text
        /// (Res.Strings.Get reads the broker's settings instead and is left out).
        /// </summary>
        [Fact]
        public void EveryLiteralIdTheSourcesReadHasAText()
        {
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", ".."));
            var get = new Regex(@"(?<!Res\.)\bStrings\.Get\(\s*""([^""\\]+)""\s*\)");
            var ids = Directory.GetDirectories(root).Where(d => Regex.IsMatch(Path.GetFileName(d), @"^\d{3}_"))
                .SelectMany(d => Directory.GetFiles(d, "*.cs", SearchOption.AllDirectories))
                .Where(f => !Regex.IsMatch(f, @"[\\/](bin|obj)[\\/]"))
                .SelectMany(f => get.Matches(File.ReadAllText(f)).Cast<Match>().Select(m => m.Groups[1].Value))
                .Distinct().ToList();
            Assert.True(ids.Count > 150, ids.Count + " IDs found");
            Assert.Empty(ids.Where(id => Strings.Strings.Get(id) == "").OrderBy(id => id));
        }
    }
}
