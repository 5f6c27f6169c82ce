/*
 * Carries one chart selection between instances. A selection is one of three kinds: a market and
 * symbol with a sector flag, a numeric token, or an index name with an RS-level flag. Each
 * constructor sets only its own kind of field. The fields it leaves out keep their defaults of 0,
 * false or an empty string. Every property simply reads or writes its backing field.
 */
using Core;

using AppLogs;
using System.Windows.Forms;
using SDlg;
using ExData;

namespace Controls
{
	/// <summary>
	/// This class can be used to signalize other instances about the market and symbol selected.
	/// </summary>
	public class ChartSelection : IEventSource
	{
        /// <summary>
        /// The signature is the same empty string for every instance, whatever its fields hold, so
        /// it does not tell selections apart.
        /// </summary>
        public string EventSignature() 
		{
            return "";
        }
        #region "IEventSource Members"

        /// <summary>
        /// The sig argument is ignored and no new instance is produced; callers always get null.
        /// </summary>
        public IEventSource NewInstance(string sig)
        {
            return null;
        }

        #endregion

        /// <summary>
        /// Starts as an empty string, so selections built from a market/symbol or a token expose
        /// IndexName as "" rather than null.
        /// </summary>
        private string _indName = "";
        /// <summary>
        /// Constructor
        /// </summary>
        public ChartSelection()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="isSector"></param>
		/// <param name="marketId"></param>
		/// <param name="symbolId"></param>
		public ChartSelection(bool isSector, int marketId, int symbolId)
		{
			// Token stays 0 and IndexName stays empty here.
			_isSector = isSector;
			_mid = marketId;
			_sid = symbolId;
		}

        public ChartSelection(int token)
        {
            _token= token;
        }

        public ChartSelection(string indexName)
        {
            _indName = indexName;

        }

        public ChartSelection(string indexName, bool isDefaultRsLevel)
        {
            _indName = indexName;
            // The RS-level flag is set only through this constructor or the IsShowRsLevel setter;
            // otherwise it is false.
            _isShowRsLevel = isDefaultRsLevel;

        }
        #region "Properties"

        public string IndexName
        {
            get { return _indName; }
            set { _indName = value; }
        }

        public int Token
        {
            get { return _token; }
            set { _token = value; }
        }

        public int MarketId
		{
			get { return _mid; }
			set { _mid = value; }
		}

		public int SymbolId
		{
			get { return _sid; }
			set { _sid = value; }
		}

		public bool IsSector
		{
			get { return _isSector; }
			set { _isSector = value; }
		}

		public bool IsShowRsLevel
		{
			get { return _isShowRsLevel; }
			set { _isShowRsLevel = value; }
		}
		#endregion

		#region "Private Members"
		private int _token;
		private int _mid;
		private int _sid;
		private bool _isSector;
		private bool _isShowRsLevel;
		#endregion
	}

}
