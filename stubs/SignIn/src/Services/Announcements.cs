// Part of the sign-in and data server stand-in (SignInServer.cs, Routes.cs): announcements and
// research calls after a sequence number, as Anns.Announcements reads them.
//   GET /Anns/<n>     the lines of data/Anns/Anns.txt whose first field (tab-separated) is above n
//   GET /RSCall/<n>   the same from data/Anns/RSCall.txt
// Packed as the client unpacks the data server's downloads; nothing new gives an empty text.
using System.Linq;

namespace SignIn
{
    internal static class AnnouncementsService
    {
        [Route("/Anns/{n}", Method = "GET")]
        private static Answer Anns(Request r) => After(r, "Anns/Anns.txt");

        [Route("/RSCall/{n}", Method = "GET")]
        private static Answer ResearchCalls(Request r) => After(r, "Anns/RSCall.txt");

        private static Answer After(Request r, string file)
        {
            int.TryParse(r["n"], out int n);
            return Answer.Packed(string.Join("\n", r.ReadLines(file)
                .Where(l => int.TryParse(l.Split('\t')[0], out int seq) && seq > n)));
        }
    }
}
