/*
 * Enumerations for exchanges, segments and trade direction (BUY 1, SELL -1).
 */
using System.Windows.Forms;

namespace Controls
{
    public enum Exchange { NSE, BSE, MCX, NCX };

    public enum FandO { FUT, OPT, COM, CUR, EQT };

    public enum TransactionType { BUY = 1, SELL = -1 };
}
