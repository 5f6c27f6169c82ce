namespace Symbols
{
    /// <summary>
    /// One scrip of the master as the symbol search lists it: its name, ticker, exchange,
    /// instrument type (the master's InstType column as text, "1" = EQUITY …) and token.
    /// </summary>
    public class MasterSymbol
    {
        public string Name { get; }
        public string Ticker { get; }
        public string Exchange { get; }
        public string InstType { get; }
        public int Token { get; }

        public MasterSymbol(string name, string ticker, string exchange, string instType, int token)
        {
            Name = name;
            Ticker = ticker;
            Exchange = exchange;
            InstType = instType;
            Token = token;
        }
    }
}
