namespace Symbols
{
    /// <summary>The master's InstType numbers (Symbols.insname lists the same names in order).</summary>
    public enum Instrument
    {
        EQUITY = 1,
        FUTSTK = 2,
        OPTSTK = 3,
        FUTIDX = 4,
        OPTIDX = 5,
        FUTCUR = 6,
        OPTCUR = 7,
        FUTCOM = 8,
        OPTCOM = 9,
        FUTIRD = 10
    }
}
