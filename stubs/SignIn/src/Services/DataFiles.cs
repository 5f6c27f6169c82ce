// Part of the sign-in and data server stand-in (SignInServer.cs): the data folder's files that the
// program's readers take in another form than packed text. The start stores each file of /Data/
// as it comes; these readers read plain text (DPR.txt, newssource.txt, HelpLinks.txt,
// Syms/Spreadmaster.txt) or Base64 of ASCII lines (<mid>.Idxtknlst.txt). Every other file of
// /Data/ goes as the data folder serves it: packed.
using System;
using System.Text;

namespace SignIn
{
    internal static class DataFiles
    {
        private static readonly string[] PlainFiles = { "DPR.txt", "newssource.txt", "HelpLinks.txt" };

        [Route("/Data/{name}")]
        private static Answer Data(Request r)
        {
            string name = r["name"];
            string text = r.ReadText("Data/" + name);
            if (text == null)
                return null;
            if (name.EndsWith(".Idxtknlst.txt", StringComparison.OrdinalIgnoreCase))
                return Answer.Plain(Convert.ToBase64String(Encoding.ASCII.GetBytes(text.Replace("\r\n", "\n").Replace("\n", "\r\n"))));
            return Array.Exists(PlainFiles, f => f.Equals(name, StringComparison.OrdinalIgnoreCase)) ? Answer.Plain(text) : null;
        }

        [Route("/Data/Syms/Spreadmaster.txt")]
        private static Answer Spreads(Request r)
        {
            string text = r.ReadText("Data/Syms/Spreadmaster.txt");
            return text == null ? null : Answer.Plain(text);
        }
    }
}
