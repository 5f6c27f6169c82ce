// Part of the sign-in and data server stand-in (SignInServer.cs, Routes.cs): the account requests
// of the sign-in server's NAuth page.
//   GET /NAuth/NAuth.aspx?x=<encoded>   x is "user,password,type,product+version,ip,mac", each
//        character as two letters 'A'+high nibble, 'A'+low nibble (Core.WebProcess.Encode).
//        Type 'C' (change password): "1" when the user is one of data/NAuth/Users.txt (a user a
//        line) and the new password is not empty, kept from then on; else "0,<reason>".
// Other types are not answered here (404).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SignIn
{
    internal static class Account
    {
        private static readonly Dictionary<string, string> Passwords = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        [Route("/NAuth/NAuth.aspx", Method = "GET")]
        private static Answer NAuth(Request r)
        {
            string[] f = Decode(r.Query["x"] ?? "").Split(',');
            if (f.Length < 6) return Answer.Plain("0,Bad request");
            // The password may hold commas: it is everything between the user and the last four fields.
            string user = f[0], password = string.Join(",", f.Skip(1).Take(f.Length - 5)), type = f[f.Length - 4];
            if (type != "C") return null;
            if (!r.ReadLines("NAuth/Users.txt").Any(u => u.Trim().Equals(user, StringComparison.OrdinalIgnoreCase)))
                return Answer.Plain("0,Unknown user");
            if (password.Length == 0) return Answer.Plain("0,The new password is empty");
            lock (Passwords) Passwords[user] = password;
            return Answer.Plain("1");
        }

        private static string Decode(string x)
        {
            var s = new StringBuilder();
            for (int i = 0; i + 1 < x.Length; i += 2)
                s.Append((char)(((x[i] - 'A') << 4) | (x[i + 1] - 'A')));
            return s.ToString();
        }
    }
}
