namespace Symbols
{
    /// <summary>
    /// The fixed names the news panel (DJNews.DowJonesNews) uses: its link-column names, the
    /// category codes a feed record carries in its eighth field, the source text, the markers of
    /// withdrawn stories and error replies, and the log sources.
    /// </summary>
    public static class DowJonesNews
    {
        // Names of each tab's headline link column; the row's story id rides in that cell's Tag.
        public const string CONST_COL4 = "colHeadLine";
        public const string CONST_COL5 = "colHeadLine5";
        public const string CONST_COL11 = "colHeadLine11";
        public const string CONST_COL14 = "colHeadLine14";
        public const string CONST_COL17 = "colHeadLine17";
        public const string CONST_COL20 = "colHeadLine20";
        public const string CONST_COL23 = "colHeadLine23";
        public const string CONST_COL26 = "colHeadLine26";
        public const string CONST_COL29 = "colHeadLine29";
        public const string CONST_COL32 = "colHeadLine32";

        // Category codes of the tabs (comma-separated in a record's eighth field).
        public const string CONST_TABCOMPNEWS = "CN";
        public const string CONST_TABTECH = "TA";
        public const string CONST_TABHEADLINES = "HL";
        public const string CONST_TABIDM = "IMT";
        public const string CONST_TABIM = "IM";
        public const string CONST_TABTOPECO = "TEN";
        public const string CONST_TABBSE = "BPR";
        public const string CONST_TABECONOMICS = "IEN";
        public const string CONST_TABMARKETRES = "MR";
        public const string CONST_TABCLOSING = "CMC";

        public const string CONST_IMGLOADING = "NEWSLOADING";
        public const string CONST_NEWS = "NEWS";
        public const string CONST_FONTNAME = "Arial";
        public const string CONST_SPACE = " ";
        public const string CONST_DJ = "DJ";
        // A headline starting with this marks a withdrawn story.
        public const string CONST_END = "DELETED";
        // The reply the news server gives for a story it cannot send.
        public const string CONST_EC = "ERROR";
        public const string CONST_NEWSREMOVED = "This news item has been removed.";

        public const string CONST_DJMETHOD = "DowJonesNews UpdateNews";
        public const string CONST_DJMETHODLOADING = "DowJonesNews LoadingData";
        public const string CONST_DJMETHODNEWS = "DowJonesNews ContentSelection";
    }
}
