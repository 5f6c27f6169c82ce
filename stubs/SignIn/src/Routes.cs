// Part of the sign-in and data server stand-in (SignInServer.cs): the data server's services.
// A service is a static method of any class of this assembly, marked [Route("/path/pattern")]
// (and Method = "POST" where it takes a body), that computes its answer from the request (path
// parts, query, posted body) and the data folder's files; it returns null where it has nothing,
// and the request goes on to the data folder's file of that path, then 404.
// Patterns are matched without regard to case; "{name}" matches one path part, "*" at the end
// the rest. The longest pattern is tried first.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using K4os.Compression.LZ4;

namespace SignIn
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class RouteAttribute : Attribute
    {
        public RouteAttribute(string pattern) { Pattern = pattern; }
        public string Pattern { get; }
        /// <summary>GET, POST, or null for either.</summary>
        public string Method { get; set; }
    }

    public sealed class Request
    {
        public string Method, Path;
        public NameValueCollection Query;
        public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public byte[] Body = new byte[0];
        /// <summary>The data folder (full path), or null.</summary>
        public string Folder;
        /// <summary>The path parts matched by "{name}" and "*" (as "*").</summary>
        public Dictionary<string, string> Parts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public string this[string part] => Parts.TryGetValue(part, out var v) ? v : Query?[part];
        public string BodyText => Encoding.UTF8.GetString(Body);
        /// <summary>The client asked for the LZ4 pickle ("X-Comp: 1").</summary>
        public bool Lz4 => Headers.TryGetValue("X-Comp", out var v) && v.Trim() == "1";

        /// <summary>The data folder's file at this relative path, found without regard to case; null when none.</summary>
        public string FindFile(string relative)
        {
            if (Folder == null) return null;
            string dir = Folder;
            var parts = relative.Replace('\\', '/').Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < parts.Length; i++)
            {
                if (parts[i] == "." || parts[i] == "..") return null;
                string exact = System.IO.Path.Combine(dir, parts[i]);
                bool last = i == parts.Length - 1;
                if (last ? File.Exists(exact) : Directory.Exists(exact)) { dir = exact; continue; }
                if (!Directory.Exists(dir)) return null;
                var entries = last ? Directory.GetFiles(dir) : Directory.GetDirectories(dir);
                dir = entries.FirstOrDefault(e => string.Equals(System.IO.Path.GetFileName(e), parts[i], StringComparison.OrdinalIgnoreCase));
                if (dir == null) return null;
            }
            return File.Exists(dir) ? dir : null;
        }

        /// <summary>The text of a data file (relative path, any case); null when none.</summary>
        public string ReadText(string relative)
        {
            var file = FindFile(relative);
            return file == null ? null : File.ReadAllText(file, Encoding.UTF8);
        }

        /// <summary>The lines of a data file, without blank ones; empty when none.</summary>
        public string[] ReadLines(string relative)
        {
            var text = ReadText(relative);
            return text == null ? new string[0] : text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
        }
    }

    public sealed class Answer
    {
        public int Status = 200;
        public string Type = "application/octet-stream";
        public byte[] Bytes;

        /// <summary>Text as it is (JSON, plain text: what the client reads with DownloadString).</summary>
        public static Answer Plain(string text, string type = "text/plain; charset=utf-8") =>
            new Answer { Type = type, Bytes = Encoding.UTF8.GetBytes(text) };

        public static Answer Json(string json) => Plain(json, "application/json; charset=utf-8");

        public static Answer Raw(byte[] bytes, string type = "application/octet-stream") =>
            new Answer { Type = type, Bytes = bytes };

        /// <summary>Text packed as the client unpacks the data server's downloads
        /// (X.Pack.Compression: UTF-8 with \r\n line ends, in GZip).</summary>
        public static Answer Packed(string text)
        {
            var raw = Encoding.UTF8.GetBytes(Regex.Replace(text, "\r?\n", "\r\n"));
            using (var packed = new MemoryStream())
            {
                using (var gz = new GZipStream(packed, CompressionMode.Compress))
                    gz.Write(raw, 0, raw.Length);
                return Raw(packed.ToArray());
            }
        }

        /// <summary>Text in the LZ4 pickle the client unpacks where it sends "X-Comp: 1" (Core.LZ4Compression).</summary>
        public static Answer Lz4(string text) => Raw(LZ4Pickler.Pickle(Encoding.UTF8.GetBytes(text)));

        /// <summary>Text in the form this request's reader unpacks: LZ4 where it asked for it, else plain.</summary>
        public static Answer For(Request request, string text) => request.Lz4 ? Lz4(text) : Plain(text);
    }

    internal static class Routes
    {
        private sealed class Entry
        {
            public Regex Pattern;
            public string Method;
            public int Length;
            public MethodInfo Handler;
        }

        private static readonly List<Entry> All = Typeof().SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .SelectMany(m => m.GetCustomAttributes<RouteAttribute>().Select(a => new Entry
            {
                Pattern = ToRegex(a.Pattern),
                Method = a.Method,
                Length = a.Pattern.Length,
                Handler = m,
            }))
            .OrderByDescending(e => e.Length).ToList();

        private static IEnumerable<Type> Typeof() => typeof(Routes).Assembly.GetTypes();

        private static Regex ToRegex(string pattern)
        {
            var body = Regex.Replace(Regex.Escape(pattern.TrimEnd('/')), @"\\\{(\w+)}", m => "(?<" + m.Groups[1].Value + ">[^/]*)");
            if (body.EndsWith(@"\*")) body = body.Substring(0, body.Length - 2) + "(?<rest>.*)";
            return new Regex("^" + body + "$", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        }

        /// <summary>The first service that answers this request; null when none does.</summary>
        public static Answer Answer(Request request)
        {
            foreach (var e in All)
            {
                if (e.Method != null && !e.Method.Equals(request.Method, StringComparison.OrdinalIgnoreCase)) continue;
                var m = e.Pattern.Match(request.Path);
                if (!m.Success) continue;
                request.Parts.Clear();
                foreach (var name in e.Pattern.GetGroupNames().Where(n => !char.IsDigit(n[0])))
                    request.Parts[name == "rest" ? "*" : name] = Uri.UnescapeDataString(m.Groups[name].Value);
                if (e.Handler.Invoke(null, new object[] { request }) is Answer answer) return answer;
            }
            return null;
        }
    }
}
