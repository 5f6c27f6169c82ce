using System.Collections.Generic;

namespace Anns
{
    /// <summary>
    /// The announcements and research calls the session holds. Research calls are kept in arrival
    /// order (RSCall shows the newest first); an announcement marks the symbol its token names.
    /// </summary>
    public static class Announcements
    {
        public static readonly List<RCallStrut> RSData = new List<RCallStrut>();
        public static readonly List<ann> AnnData = new List<ann>();

        public static int ResCount
        {
            get { return RSData.Count; }
        }

        /// <summary>True when an announcement is held for the token.</summary>
        public static bool IsAnnouncement(int token)
        {
            lock (AnnData)
                return AnnData.Exists(a => a.token == token);
        }
    }
}
