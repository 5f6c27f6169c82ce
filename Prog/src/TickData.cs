/*
 * Caches a list of index prices per name in static dictionaries and fills it from a mini-chart
 * HTTP endpoint. GetIndexTickPrice returns the cached list at once and starts a background fetch
 * at most once every 60 seconds per name. Each fetch asks only for points after those already
 * held, and UpdateIndexData appends them divided by 100. RemoveTradeToken drops the trade token
 * and the cached list for ids that have left the set. The instance members hold a last price and a
 * tick marker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Prog
{
    public class TickData
    {
        public float LastPrice { get; set; }
        /// <summary>
        /// A TickData made with the parameterless constructor keeps "=" as its tick.
        /// </summary>
        string _tick = "=";
        public string Tick
        {
            get { return _tick; }
            set { _tick = value; }
        }

        public TickData(float lastPrice, string tick)
        {
            LastPrice = lastPrice;
            _tick = tick;
        }

        public TickData()
        {
        }

        /// <summary>
        /// Price list per name; it is only appended to or removed whole.
        /// </summary>
        static Dictionary<string, List<float>> _IndexTicks = new Dictionary<string, List<float>>();
        /// <summary>
        /// Time the last fetch was started per name, used for the 60-second throttle.
        /// </summary>
        static Dictionary<string, DateTime> _IndexUpdateTime = new Dictionary<string, DateTime>();

        static public List<float> GetIndexTickPrice(string name)
        {

            if (!_IndexTicks.ContainsKey(name))
            {
                _IndexTicks.Add(name, new List<float>());
            }

            if (!_IndexUpdateTime.ContainsKey(name))
            {
                // The time is stored before the fetch runs, so calls within the next 60 seconds
                // start no second fetch, even if this one fails.
                _IndexUpdateTime[name] = DateTime.Now;
                // The fetch is not awaited; it appends into the list returned below, so the
                // caller's reference sees the new points later.
                _ = GetChartMiniDataFromServerAsync(name);
            }
            else
            {
                var lastTime = _IndexUpdateTime[name];
                // For example, with the last fetch at 10:00:00, a call at 10:00:59 only returns
                // the cache, and one at 10:01:00 starts a fetch.
                if ((DateTime.Now - lastTime).TotalSeconds >= 60)
                {
                    _IndexUpdateTime[name] = DateTime.Now;
                    _ = GetChartMiniDataFromServerAsync(name);
                }
            }

            return _IndexTicks[name];
        }

        static public void AddTradeToken(string name)
        {
            TQData.Trades.InitToken(name);
            TQData.Trades.AddTqToken(name);
        }

        static public void RemoveTradeToken(int[] existingItem, int[] newItem)
        {
            var indices = Symbols.SIMap.Indices();
            // Ids in existingItem but not in newItem are mapped to names through the index list.
            foreach (var item in existingItem.Except(newItem).ToArray())
            {
                var name = indices[item];
                TQData.Trades.RemoveToken(name);

                if (_IndexTicks.ContainsKey(name))
                {
                    _IndexTicks.Remove(name);
                }
            }
        }

        /// <summary>
        /// {0} is the name and {1} is the number of points already held.
        /// </summary>
        private static string chartMiniDataApiUrl = Core.LoginManager.HttpProtocal + Core.LoginManager.AnalyticsIP + @"//api/ChartMini/{0}/{1}";

        public static async Task GetChartMiniDataFromServerAsync(List<string> names)
        {
            // Names are fetched one after another, each awaited before the next.
            foreach (var name in names)
            {
                var dcount = 0;
                if (!_IndexTicks.ContainsKey(name))
                {
                    _IndexTicks.Add(name, new List<float>());
                }
                else
                {
                    // With 30 points cached, the request ends in /name/30, so only later points
                    // come back.
                    dcount = _IndexTicks[name].Count;
                }
                List<ChartMiniDataResponse> data =
                    await Prog.EndPointService.GetApiDataAsync<List<ChartMiniDataResponse>>(string.Format(chartMiniDataApiUrl, name, dcount));

                if (data != null && data.Count > 0)
                {
                    UpdateIndexData(data, name);
                }

            }
        }

        public static async Task GetChartMiniDataFromServerAsync(string name)
        {
            var dcount = 0;
            if (!_IndexTicks.ContainsKey(name))
            {
                _IndexTicks.Add(name, new List<float>());
            }
            else
            {
                dcount = _IndexTicks[name].Count;
            }
           List<ChartMiniDataResponse> data =
                await Prog.EndPointService.GetApiDataAsync<List<ChartMiniDataResponse>>(string.Format(chartMiniDataApiUrl, name, dcount));

            if (data != null && data.Count > 0)
            {
                UpdateIndexData(data, name);
            }
        }

        private static void UpdateIndexData(List<ChartMiniDataResponse> data, string indexName)
        {
            if (data == null || data.Count <= 0)
            {
                return;
            }

            if (!_IndexTicks.ContainsKey(indexName))
            {
                _IndexTicks.Add(indexName, new List<float>());
            }

            foreach (var item in data)
            {
                // An integer close such as 1234567 becomes 12345.67.
                _IndexTicks[indexName].Add(item.Close/100f);
            }
        }
    }
}
