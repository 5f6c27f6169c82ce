namespace Controls
{
    /// <summary>
    /// The form local data files are stored in. The program ships no key for them and every
    /// reader of the stored history (the charts' Charting.ChartData.Data reads the DHistory files
    /// as plain "yyyyMMdd,open,high,low,close,volume" lines) reads the text as the server sent
    /// it, so the text is stored unchanged.
    /// </summary>
    public static class LocalDataCryptoExtension
    {
        public static string Crypt(string data)
        {
            return data;
        }
    }
}
