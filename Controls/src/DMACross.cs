namespace Controls
{
    /// <summary>
    /// One row of the data server's moving-average crossover list (DMAReq): the scrip's token and
    /// the two averages (periods P1 and P2) on the list's date and on the previous date, as the
    /// server sends them; a cross is where their order changed between the two dates.
    /// </summary>
    public class DMACross
    {
        public int token;
        public string dma1;
        public string dma2;
        public string pdma1;
        public string pdma2;

        public DMACross(int token, string dma1, string dma2, string pdma1, string pdma2)
        {
            this.token = token;
            this.dma1 = dma1;
            this.dma2 = dma2;
            this.pdma1 = pdma1;
            this.pdma2 = pdma2;
        }
    }
}
