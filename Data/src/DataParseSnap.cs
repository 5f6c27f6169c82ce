/*
 * Fetches snapshot data for cash, futures, options and on-demand tokens, then subscribes those
 * tokens to live TCP feeds, with a shared timestamp that limits how often snapshots run. Subscribe
 * and SnapshotRefsTrades build their token lists through CashTokens, FutureTokens and
 * OptionTokens, which filter with IsTokenValid and with the exchange-series groups held in
 * _exchangeSeriesGroup, so that field must be refreshed before CashTokens runs. A snapshot is
 * skipped when _snapTime is within SnapThresholdTime seconds of now, unless a reset was requested.
 * SetDisconnectedTime stamps _snapTime, and cancellation moves it back 45 seconds so the next run
 * is not skipped. Text payloads go to ParseData, which applies T, B/b and V records to Trades and
 * Symbol between BeginUpdate and EndUpdate.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace Data
{
    using System.Threading.Tasks;
    using AppLogs;
    using Core;
    using WL;

    /// <summary>
    ///     Helper class for parsing market data.
    /// </summary>
    public class DataParseSnap
    {
        /// <summary>
        /// Seconds allowed since _snapTime before a new snapshot is taken; both throttle checks
        /// compare it with DateTime.Now - _snapTime.
        /// </summary>
        private const int SnapThresholdTime = 40;
        private const int SnapSleepTime = 500;

        /// <summary>
        /// SnapshotRefsTrades passes each key to GetSnapData, so every token group is fetched once
        /// per key, with all "Refs" batches done before any "Trades" batch.
        /// </summary>
        private static readonly string[] Keys = new[] { "Refs", "Trades" };
        /// <summary>
        /// Captured once when the type initialises; while _snapTime still equals it, the throttle
        /// checks treat it as "no time recorded" and never skip.
        /// </summary>
        private static readonly DateTime InitialTime = DateTime.Today;

        /// <summary>
        /// Written by SetDisconnectedTime and moved back 45 seconds on cancellation; the throttle
        /// checks read it.
        /// </summary>
        private static DateTime _snapTime = DateTime.Today;

        /// <summary>
        /// Reloaded from FeatureMaster before token lists are built; CashTokens keeps only tokens
        /// whose ExchSeries matches an entry, so an empty group list yields no cash tokens.
        /// </summary>
        private static List<string> _exchangeSeriesGroup = new List<string>();
        /// <summary>
        /// Tokens in this list are removed from the option and on-demand token lists before
        /// snapshots are requested.
        /// </summary>
        private static List<int> _curWlItems = new List<int>();
        /// <summary>
        /// Set after the first on-demand load in Subscribe, so the allowed on-demand tokens are
        /// appended only once per process.
        /// </summary>
        private static bool _isFirstTimeLoaded = false;
        /// <summary>
        ///     Parse snapshotted data and update local symbols and trades.
        /// </summary>
        /// <returns></returns>
        public static async Task SnapshotRefsTrades()
        {
            // Indices are subscribed before the throttle check, so they are refreshed even when
            // the snapshot itself is skipped.
            var indices = Symbols.SIMap.Indices();
            if (indices != null && indices.Length > 0)
            {
                var list = new List<string>();
                list.AddRange(indices);
                await Symbols.DataSubscribe.IndexSubscribe(list, true);
            }

            // Skips when no reset is pending, a time has been recorded and at most 40 s have
            // passed; for example _snapTime at 10:00:00 and now at 10:00:30 gives 30 ≤ 40, so it
            // returns.
            if (!LoginManager.IsResetRequested && (_snapTime != InitialTime) && (DateTime.Now - _snapTime).TotalSeconds <= SnapThresholdTime)
            {
                // Will not snapshot.
                Logs.Info($"No Snapshot(Refs, trades), since the last snapshot happen within {SnapThresholdTime} secs...");
                return;
            }

            // Clears the reset so the next call within the threshold is throttled again.
            LoginManager.IsResetRequested = false;
            // Must run before CashTokens, which filters on this list.
            _exchangeSeriesGroup = FeatureMaster.ExchgSeriesGroups();
            var cashtokens = CashTokens();
            var futtokens = FutureTokens();
            var opttokens = OptionTokens();
            var onDemandTokens = BList.OnDemandTokensList();
            // Watchlist items are taken out so they are not snapshotted here.
            if (_curWlItems != null)
            {
                onDemandTokens = onDemandTokens.Except(_curWlItems).ToList();
            }

            foreach (var key in Keys)
            {
                // Sends batches of 500; for 1200 tokens that is Skip(0), Skip(500) and Skip(1000)
                // with 500, 500 and 200 tokens, each awaited and parsed before the next is sent.
                for (var i = 0; i < cashtokens.Count; i += 500)
                {
                    ParseData(await Symbols.DataSubscribe.GetSnapData(cashtokens.Skip(i).Take(500).ToList(), key));
                }

                for (var i = 0; i < futtokens.Count; i += 500)
                {
                    ParseData(await Symbols.DataSubscribe.GetSnapData(futtokens.Skip(i).Take(500).ToList(), key));
                }

                // Options are requested only when Entitlement is above 8 and the list is
                // non-empty.
                if (LoginManager.Entitlement > 8 && opttokens.Count > 0)
                {
                    for (var i = 0; i < opttokens.Count; i += 500)
                    {
                        ParseData(await Symbols.DataSubscribe.GetSnapData(opttokens.Skip(i).Take(500).ToList(), key));
                    }
                }

                if (onDemandTokens.Count > 0)
                {
                    // On-demand tokens go in a single request without batching.
                    ParseData(await Symbols.DataSubscribe.GetSnapData(onDemandTokens, key));
                }
            }
        }

        /// <summary>
        ///     Subscribes ticks and updates Bid, Ask, and Trades packets.
        /// </summary>
        /// <returns></returns>
        public static async Task WatchListItemSubscribeWithSnap(CancellationTokenSource cancelTokenSource)
        {
        }

        /// <summary>
        /// Declared async void, so callers such as Subscribe cannot await it and carry on at once;
        /// it does nothing when BList reports no tokens.
        /// </summary>
        public static async void BestSnapshot()
        {
            var bestToken = BList.BestSubscribe();
            if (bestToken.Count <= 0) return;

            // Subscribes with Refresh packets and asks for a snapshot at the same time.
            await Symbols.DataSubscribe.SubscribeTcp(bestToken, isSub: true, type: Symbols.PacketType.Refresh, isSnapNeeded: true);
        }

        /// <summary>
        /// Blocks the calling thread for ms milliseconds, or less if the token is cancelled.
        /// Cancelling makes Wait throw an AggregateException, which is caught here so the caller
        /// just resumes early.
        /// </summary>
        private static void SnapSleep(int ms, CancellationTokenSource cancelTokenSource)
        {
            var task = Task.Delay(TimeSpan.FromMilliseconds(ms), cancelTokenSource.Token);
            try
            {
                task.Wait();
            }
            catch (AggregateException ae)
            {
            }
        }

        /// <summary>
        /// Runs in this order: index subscribe and a pause, snapshot requests for on-demand,
        /// futures, cash and options, then live subscriptions, market depth, and BestSnapshot. It
        /// is async void, so the caller cannot await it.
        /// </summary>
        public static async void Subscribe(CancellationTokenSource cancelTokenSource)
        {
            Logs.Info("Snap and Subscribe started......................");
            // An already-cancelled run moves _snapTime back past the 40 s threshold and stops, so
            // the next run will snapshot.
            if (cancelTokenSource.IsCancellationRequested)
            {
                try
                {
                    _snapTime = _snapTime.AddSeconds(-45);
                    return;
                }
                catch
                {
                }
            }
            var totTokens = new List<int>();
            var cashTokens = new List<int>();
            var futTokens = new List<int>();
            var optTokens = new List<int>();
            // Refreshed before CashTokens, which depends on it.
            _exchangeSeriesGroup = FeatureMaster.ExchgSeriesGroups();

            // In on-demand mode the cash, futures and option lists stay empty, and only on-demand
            // tokens are snapshotted and subscribed.
            if (!LoginManager.IsOnDemandSubscribe)
            {
                cashTokens = CashTokens();
                futTokens = FutureTokens();
                optTokens = OptionTokens();
                // Combined in the order futures, cash, then options (options only above
                // entitlement 8), for the single live subscribe further down.
                totTokens.AddRange(futTokens);
                totTokens.AddRange(cashTokens);
                if (LoginManager.Entitlement > 8)
                {
                    totTokens.AddRange(optTokens);
                }
            }

            var onDemandTokens = BList.OnDemandTokensList();
            // A null allowed list ends the run before any snapshot or subscription is sent.
            if (LoginManager.IsOnDemandSubscribe && !_isFirstTimeLoaded)
            {
                var od_list = OnDemandAllowedTokens();
                if (od_list == null) return;
                // Appended to the list BList returned, which is then used for both the snapshot
                // and the live subscription.
                onDemandTokens.AddRange(od_list);
                _isFirstTimeLoaded = true;
            }
            var indices = Symbols.SIMap.Indices();
            if (indices != null) Logs.Info("Index Tokens: "+ indices.Length);
            if (indices != null && indices.Length > 0)
            {
                var list = new List<string>();
                list.AddRange(indices);
                // Index tokens use Compact packets with a snapshot, followed by a 500 ms pause
                // that cancellation can cut short.
                await Symbols.DataSubscribe.IndexSubscribeTcp(list, isSub: true, type: Symbols.PacketType.Compact, isSnapNeeded: true);

                SnapSleep(500, cancelTokenSource); ;
            }

            // Same throttle rule as in SnapshotRefsTrades; when it skips, live subscriptions below
            // still go ahead.
            if (!LoginManager.IsResetRequested && (_snapTime != InitialTime) && (DateTime.Now - _snapTime).TotalSeconds <= SnapThresholdTime)
            {

                // Will not snapshot.
                Logs.Info($"No Snapshot(Refs, trades), since the last snapshot happen within {SnapThresholdTime} secs...");
            }
            else
            {
                LoginManager.IsResetRequested = false;
                // Each helper returns false when cancelled, which ends the run here and also skips
                // every live subscription after this point.
                if (!GetOnDemandTokensSnap(cancelTokenSource, onDemandTokens))
                {
                    return;
                }
                if (!LoginManager.IsOnDemandSubscribe)
                {
                    if (!GetFuturesSnap(cancelTokenSource, futTokens))
                    {
                        return;
                    }
                    if (!GetCashTokensSnap(cancelTokenSource, cashTokens))
                    {
                        return;
                    }
                    if (!GetOptionsSnap(cancelTokenSource, optTokens))
                    {
                        return;
                    }
                }
                Logs.Info($"Snapshot(Refs, trades), since the last snapshot happen above {SnapThresholdTime} secs...");
            }

            // Live subscriptions ask for no snapshot; on-demand tokens are sent first, then the
            // combined list.
            if (onDemandTokens.Count > 0)
            {
                await Symbols.DataSubscribe.SubscribeTcp(onDemandTokens,
                                                 isSub: true,
                                                 type: Symbols.PacketType.TradeCompact,
                                                 isSnapNeeded: false);
            }
            if (totTokens.Count > 0 && (!LoginManager.IsOnDemandSubscribe))
            {
                await Symbols.DataSubscribe.SubscribeTcp(totTokens,
                                                 isSub: true,
                                                 type: Symbols.PacketType.TradeCompact,
                                                 isSnapNeeded: false);
            }

            // Market-depth tokens are subscribed with a snapshot regardless of the throttle.
            var mbpTokens = MBP.GetMBPTokens();
            if (mbpTokens.Count > 0)
            {
                await Symbols.DataSubscribe.SubscribeTcp(mbpTokens, isSub: true, type: Symbols.PacketType.MarketDepth, isSnapNeeded: true);
            }
            // Not awaited, so the completion log below can appear before the best-price
            // subscription finishes.
            BestSnapshot();
            Logs.Info("Snap and Subscribe Completed......................");
        }

        /// <summary>
        /// Sends cash tokens in snapshot-only batches of 400 (isSub false) with a 500 ms pause
        /// after each batch, and checks cancellation before every batch. For 900 tokens that is 3
        /// batches and about 1.5 s of pauses. It returns false only on cancellation.
        /// </summary>
        private static bool GetCashTokensSnap(CancellationTokenSource cancelTokenSource, List<int> cashTokens)
        {
            for (var i = 0; i < cashTokens.Count; i += 400)
            {
                if (cancelTokenSource.IsCancellationRequested)
                {
                    try
                    {
                        _snapTime = _snapTime.AddSeconds(-45);
                        return false;
                    }
                    catch
                    {
                    }
                }
                Symbols.DataSubscribe.SubscribeOnlySnapTcp(cashTokens.Skip(i).Take(400).ToList(),
                                                isSub: false,
                                                type: Symbols.PacketType.TradeCompact,
                                                isSnapNeeded: true);
                SnapSleep(500, cancelTokenSource); ;
            }
            return true;
        }

        /// <summary>
        /// Same batching as GetCashTokensSnap; when MCXonlySubscribe is set, only futures whose
        /// Segment equals 5 are sent.
        /// </summary>
        private static bool GetFuturesSnap(CancellationTokenSource cancelTokenSource, List<int> futTokens)
        {
            var filter_futTokens = new List<int>();
            if (LoginManager.MCXonlySubscribe)
            {
                filter_futTokens.AddRange(futTokens.Where(toks => Symbols.Symbols.Segment(toks) == 5));
            }
            else
            {
                // Otherwise uses the caller's list as is, without copying it.
                filter_futTokens = futTokens;
            }
            for (var i = 0; i < filter_futTokens.Count; i += 400)
            {
                if (cancelTokenSource.IsCancellationRequested)
                {
                    try
                    {
                        _snapTime = _snapTime.AddSeconds(-45);
                        return false;
                    }
                    catch
                    {
                    }
                }
                Symbols.DataSubscribe.SubscribeOnlySnapTcp(filter_futTokens.Skip(i).Take(400).ToList(),
                                                isSub: false,
                                                type: Symbols.PacketType.TradeCompact,
                                                isSnapNeeded: true);
                SnapSleep(500, cancelTokenSource); ;
            }
            return true;
        }

        /// <summary>
        /// Sends nothing and returns true when Entitlement is 8 or lower; otherwise it batches by
        /// 400 with pauses, like the other helpers.
        /// </summary>
        private static bool GetOptionsSnap(CancellationTokenSource cancelTokenSource, List<int> optTokens)
        {
            if (LoginManager.Entitlement > 8)
            {
                for (var i = 0; i < optTokens.Count; i += 400)
                {
                    if (cancelTokenSource.IsCancellationRequested)
                    {
                        try
                        {
                            _snapTime = _snapTime.AddSeconds(-45);
                            return false;
                        }
                        catch
                        {
                        }
                    }
                    Symbols.DataSubscribe.SubscribeOnlySnapTcp(optTokens.Skip(i).Take(400).ToList(),
                                                    isSub: false,
                                                    type: Symbols.PacketType.TradeCompact,
                                                    isSnapNeeded: true);
                    SnapSleep(500, cancelTokenSource); ;
                }
            }

            return true;
        }

        /// <summary>
        /// On-demand tokens in snapshot-only batches of 400, with a cancellation check and a 500 ms
        /// pause per batch.
        /// </summary>
        private static bool GetOnDemandTokensSnap(CancellationTokenSource cancelTokenSource, List<int> onDemandTokens)
        {

            for (var i = 0; i < onDemandTokens.Count; i += 400)
            {
                if (cancelTokenSource.IsCancellationRequested)
                {
                    try
                    {
                        _snapTime = _snapTime.AddSeconds(-45);
                        return false;
                    }
                    catch
                    {
                    }
                }
                Symbols.DataSubscribe.SubscribeOnlySnapTcp(onDemandTokens.Skip(i).Take(400).ToList(),
                                                isSub: false,
                                                type: Symbols.PacketType.TradeCompact,
                                                isSnapNeeded: true);
                SnapSleep(500, cancelTokenSource); ;
            }
            return true;
        }

        /// <summary>
        ///     Returns list of futures tokens belong to BSE/NCFX/IDX segments.
        /// </summary>
        /// <returns>List of futures tokens.</returns>
        private static List<int> FutureTokens()
        {
            // Filters with BList.IsTokenValid rather than the local IsTokenValid.
            var allfutTokens = Symbols.Symbols.FutureTokens();

            allfutTokens = allfutTokens.Where(BList.IsTokenValid).ToList();

            Logs.Info($"All futures count:" + allfutTokens.Count);
            // The prefix counts are only logged; the returned list still holds all futures that
            // passed the validity filter.
            var nseFutures = allfutTokens.Where(t => t.ToString().StartsWith("2") || t.ToString().StartsWith("3")).ToList();
            Logs.Info("NSE Futures count:" + nseFutures.Count);
            var bseFutures = allfutTokens.Where(t => t.ToString().StartsWith("7")).ToList();
            Logs.Info("BSE Futures count:" + bseFutures.Count);
            var mcxFutures = allfutTokens.Where(t => t.ToString().StartsWith("5")).ToList();
            Logs.Info("MCX Futures count:" + mcxFutures.Count);
            return allfutTokens;
        }

        /// <summary>
        ///     Returns list of on demand tokens.
        /// </summary>
        /// <returns>List of on demand tokens.</returns>
        private static List<int> OnDemandAllowedTokens()
        {
            var alloowedtokens = new List<int>();
            // Picks the token set by SubscriptionValue after upper-casing it; any other value
            // leaves the list empty, and nothing is added by Subscribe.
            if (LoginManager.SubscriptionValue.ToUpper() == "ONDEMAND")
            {
                alloowedtokens = new List<int>();
                var allfutTokens = Symbols.Symbols.FutureTokens();
                Logs.Info("ONDEMAND allfuture Tokens:" + allfutTokens.Count);
                var nseFutures = allfutTokens.Where(t => t.ToString().StartsWith("2") || t.ToString().StartsWith("3")).ToList();
                Logs.Info("ONDEMAND NSE Futures count:" + nseFutures.Count);
                var bseFutures = allfutTokens.Where(t => t.ToString().StartsWith("7")).ToList();
                Logs.Info("ONDEMAND BSE Futures count:" + bseFutures.Count);
                var mcxFutures = allfutTokens.Where(t => t.ToString().StartsWith("5")).ToList();
                Logs.Info("ONDEMAND MCX Futures count:" + mcxFutures.Count);

                foreach (
                    var mrktId in
                        (Core.UC.ActiveMarket))
                {
                    var cashiinfo = Symbols.Symbols.CashInFO(mrktId);
                    // For BSEBOLT it adds SENSEX-mapped tokens, for NSECASH the market's CashInFO
                    // tokens, and other markets add nothing.
                    if (mrktId == (int)Market.BSEBOLT)
                    {
                        allfutTokens.AddRange(Symbols.SIMap.MappedTokensList(mrktId, "SENSEX"));

                        Logs.Info("ONDEMAND SENSEX Tokens:" + Symbols.SIMap.MappedTokensList((int)Market.BSEBOLT, "SENSEX").Count);
                    }
                    else if (mrktId == (int)Market.NSECASH)
                    {
                        allfutTokens.AddRange(cashiinfo);
                        Logs.Info("ONDEMAND " + Core.UC.GetMarketName(mrktId) + " cashin fo Tokens:" + cashiinfo.Count);
                    }
                }
                // The combined list goes to BList, and BList's returned list becomes the result.
                alloowedtokens = BList.AddOnDemandTokens(allfutTokens);
                Logs.Info("ONDEMAND all Tokens:" + alloowedtokens.Count);
            }
            else if (LoginManager.SubscriptionValue.ToUpper() == "N500B500ALLFUT")
            {
                alloowedtokens = new List<int>();
                var allfutTokens = Symbols.Symbols.FutureTokens();
                // Of the three branches, only this one checks FutureTokens for null, returning an
                // empty list in that case.
                if (allfutTokens == null)
                {
                    Logs.Info("N500B500ALLFUT on demand token was null");
                    return alloowedtokens;
                }
                Logs.Info("N500B500ALLFUT allfuture Tokens:" + allfutTokens.Count);
                var nseFutures = allfutTokens.Where(t => t.ToString().StartsWith("2") || t.ToString().StartsWith("3")).ToList();
                Logs.Info("N500B500ALLFUT NSE Futures count:" + nseFutures.Count);
                var bseFutures = allfutTokens.Where(t => t.ToString().StartsWith("7")).ToList();
                Logs.Info("N500B500ALLFUT BSE Futures count:" + bseFutures.Count);
                var mcxFutures = allfutTokens.Where(t => t.ToString().StartsWith("5")).ToList();
                Logs.Info("N500B500ALLFUT MCX Futures count:" + mcxFutures.Count);

                foreach (
                    var mrktId in
                        (Core.UC.ActiveMarket))
                {
                    // For NSECASH it adds tokens mapped to "NIFTY 500", and for BSEBOLT those
                    // mapped to "BSE500".
                    if (mrktId == (int)Market.NSECASH)
                    {
                        allfutTokens.AddRange(Symbols.SIMap.MappedTokensList(mrktId, "NIFTY 500"));

                        Logs.Info("N500B500ALLFUT NIFTY500 Tokens:" + Symbols.SIMap.MappedTokensList((int)Market.NSECASH, "NIFTY 500").Count);
                    }
                    if (mrktId == (int)Market.BSEBOLT)
                    {
                        allfutTokens.AddRange(Symbols.SIMap.MappedTokensList(mrktId, "BSE500"));

                        Logs.Info("N500B500ALLFUT BSE500 Tokens:" + Symbols.SIMap.MappedTokensList((int)Market.BSEBOLT, "BSE500").Count);
                    }
                }
                alloowedtokens = BList.AddOnDemandTokens(allfutTokens);
                Logs.Info("N500B500ALLFUT all Tokens:" + alloowedtokens.Count);
            }
            else if (LoginManager.SubscriptionValue.ToUpper() == "UNDERLYINGNFUT")
            {
                alloowedtokens = new List<int>();
                var allfutTokens = Symbols.Symbols.FutureTokens();
                // Keeps futures with FOMonth below 2 whose segment is subscribed.
                allfutTokens = allfutTokens.Where(t => Symbols.Symbols.FOMonth(t) < 2 && IsTokenValid(t)).ToList();
                Logs.Info("UNDERLYINGNFUT allfuture Tokens:" + allfutTokens.Count);
                var nseFutures = allfutTokens.Where(t => t.ToString().StartsWith("2") || t.ToString().StartsWith("3")).ToList();
                Logs.Info(" UNDERLYINGNFUT NSE Futures count:" + nseFutures.Count);
                var bseFutures = allfutTokens.Where(t => t.ToString().StartsWith("4")).ToList();
                Logs.Info("UNDERLYINGNFUT BSE Futures count:" + bseFutures.Count);
                var mcxFutures = allfutTokens.Where(t => t.ToString().StartsWith("5")).ToList();
                Logs.Info("UNDERLYINGNFUT MCX Futures count:" + mcxFutures.Count);

                foreach (
                    var mrktId in
                        (Core.UC.ActiveMarket))
                {
                    var cashiinfo = Symbols.Symbols.CashInFO(mrktId);
                    // Unlike the ONDEMAND branch, CashInFO tokens are added for every active
                    // market.
                    allfutTokens.AddRange(cashiinfo);
                    Logs.Info("UNDERLYINGNFUT cashin fo Tokens:" + cashiinfo.Count);
                }
                alloowedtokens = BList.AddOnDemandTokens(allfutTokens);
                Logs.Info("UNDERLYINGNFUT all Tokens:" + alloowedtokens.Count);
            }
            return alloowedtokens;
        }


        /// <summary>
        ///     Returns list of options tokens belongs to selected exchages and within 1 or 101 (quaterly) month.
        /// </summary>
        /// <returns>List of options tokens.</returns>
        private static List<int> OptionTokens()
        {
            var allOptTokens = Symbols.Symbols.OptionTokens();

            // Parsed as FOMonth == 1 || (FOMonth == 101 && BList valid); a month-1 token skips the
            // BList check, and both kinds then face IsTokenValid below.
            allOptTokens = allOptTokens.Where(optTok => Symbols.Symbols.FOMonth(optTok) == 1
                   || (Symbols.Symbols.FOMonth(optTok) == 101 && BList.IsTokenValid(optTok)))
                .ToList();

            var filterOptTokens = new List<int>();
            filterOptTokens.AddRange(allOptTokens.Where(IsTokenValid).Select(tok => tok));

            if (_curWlItems != null)
            {
                // Watchlist tokens are removed from the result.
                filterOptTokens = filterOptTokens.Except(_curWlItems).ToList();
            }
            return filterOptTokens;
        }

        /// <summary>
        ///     Returns list of cash tokens which belongs to selected segments.
        /// </summary>
        /// <returns>List of cash tokens.</returns>
        private static List<int> CashTokens()
        {
            // The per-segment loop only logs counts. The returned list comes from all cash tokens
            // filtered by exchange series and IsTokenValid.
            var allCashTokens = Symbols.Symbols.CashTokens();
            foreach (
                    var seg in Core.UC.ActiveMarket)
            {
                var tokens = new List<int>();
                if (seg == (int)Market.NSECASH || seg == (int)Market.NSESLBM)
                {
                    tokens = Symbols.Symbols.CashTokens(seg);
                    tokens = tokens?.Where(tok => _exchangeSeriesGroup.Any(y => y == Symbols.Symbols.ExchSeries(tok))).ToList();
                }
                if (seg == (int)Market.BSECASH)
                {
                    // A missing mapping becomes an empty list, so the AddRange still runs.
                    var list = Symbols.SIMap.MappedTokensList(seg, "BSE500") ?? new List<int>();
                    tokens.AddRange(list);
                }
                var filterTokens = new List<int>();
                filterTokens.AddRange(tokens.Where(IsTokenValid).Select(tok => tok));
                Logs.Info("Market Id:" + seg + "\tCash Tokens Count:" + filterTokens.Count);
            }
            var filterAllCashTokens = new List<int>();
            if (allCashTokens != null)
            {
                // Keeps tokens whose ExchSeries matches any entry in _exchangeSeriesGroup.
                allCashTokens = allCashTokens.Where(tok => _exchangeSeriesGroup.Any(y => y == Symbols.Symbols.ExchSeries(tok))).ToList();
                filterAllCashTokens.AddRange(allCashTokens.Where(IsTokenValid).Select(tok => tok));
            }
            Logs.Info("All Cash Tokens Count:" + filterAllCashTokens.Count);
            return filterAllCashTokens;
        }

        /// <summary>
        ///     Returns boolean value indicating whether token belongs to active market or not.
        /// </summary>
        /// <param name="tok">Token</param>
        /// <returns>Market enableness</returns>
        private static bool IsTokenValid(int tok)
        {
            // A token is valid when Core.UC reports a subscription for its segment.
            return Core.UC.SegmentSubscription(Symbols.Symbols.Segment(tok));
        }

        /// <summary>
        /// BList.AddViewToken decides which of the given tokens still need subscribing; they are
        /// sent only when the TCP client is connected.
        /// </summary>
        public static async Task BestAddTokens(List<int> tokens)
        {
            if (tokens == null || tokens.Count <= 0)
            {
                return;
            }

            var filtTokens = BList.AddViewToken(tokens);
            if (filtTokens.Count > 0 && LoginManager.IsTcpClientConnect)
            {
                await Symbols.DataSubscribe.SubscribeTcp(filtTokens, isSub: true, type: Symbols.PacketType.Refresh, isSnapNeeded: true);
            }
        }

        /// <summary>
        /// Requests snapshots in batches of 200 with no pause between them, then sends one live
        /// TradeCompact subscription for the same filtered tokens.
        /// </summary>
        public static async Task AddOnDemandFnOTokens(List<int> tokens)
        {
            if (tokens == null || tokens.Count <= 0)
            {
                return;
            }

            var filtTokens = BList.AddOnDemandTokens(tokens);
            if (filtTokens.Count > 0 && LoginManager.IsTcpClientConnect)
            {
                for (var i = 0; i < filtTokens.Count; i += 200)
                {
                    Symbols.DataSubscribe.SubscribeOnlySnapTcp(filtTokens.Skip(i).Take(200).ToList(),
                                                    isSub: false,
                                                    type: Symbols.PacketType.TradeCompact,
                                                    isSnapNeeded: true);
                }
                Logs.Info("Tokens sent for subscrption " + filtTokens.Count + " (" + tokens.Count + ")");
                await Symbols.DataSubscribe.SubscribeTcp(filtTokens, isSub: true,
                                                 type: Symbols.PacketType.TradeCompact,
                                                 isSnapNeeded: false);
            }
            else
            {
                // Reached when BList returns nothing new or the TCP client is not connected.
                Logs.Info("Selected list of tokens already subscribed....." + String.Join(",", tokens.ToArray()));
            }
        }

        /// <summary>
        /// Subscribes the market-depth tokens that BList.AddMbpTokens returns, and only when TCP is
        /// connected.
        /// </summary>
        public static async Task AddMbpTokens(List<int> tokens)
        {
            if (tokens == null || tokens.Count <= 0)
            {
                return;
            }

            var filtTokens = BList.AddMbpTokens(tokens);
            if (filtTokens.Count > 0 && LoginManager.IsTcpClientConnect)
            {
                await Symbols.DataSubscribe.SubscribeTcp(filtTokens, isSub: true, type: Symbols.PacketType.MarketDepth, isSnapNeeded: true);
            }
        }

        private static void ParseData(string downloadData)
        {
            try
            {
                // Null or empty payloads return before BeginUpdate, so no update bracket is
                // opened.
                if (string.IsNullOrEmpty(downloadData)) return;

                Symbol.BeginUpdate();
                Trades.BeginUpdate();
                Logs.Info(String.Format("Received snapshot length:{0}", downloadData.Length));
                // Records are CRLF-separated; empty lines are dropped.
                var lines = downloadData.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                foreach (var line in lines)
                {
                    var chunks = line.Split(new[] { "," }, StringSplitOptions.None);
                    // The first field selects the record type; lines with any other type are
                    // ignored.
                    switch (chunks[0].Trim())
                    {
                        // T record: token, time, quantity, tims, side. A field that fails to parse
                        // is passed as 0.
                        case "T":
                            int token, qty, tims, side;
                            int.TryParse(chunks[1], out token);
                            var time = GetJulianTime(chunks[2]);
                            int.TryParse(chunks[3], out qty);
                            int.TryParse(chunks[4], out tims);
                            int.TryParse(chunks[5], out side);

                            Trades.UpdateTrades(token, time, qty, tims, side);
                            break;
                        // B and b records are handled identically: token, bid price, bid quantity,
                        // ask price, ask quantity.
                        case "B":
                            int stoken, bidPx, bidQty, askPx, askQty;
                            int.TryParse(chunks[1], out stoken);
                            int.TryParse(chunks[2], out bidPx);
                            int.TryParse(chunks[3], out bidQty);
                            int.TryParse(chunks[4], out askPx);
                            int.TryParse(chunks[5], out askQty);
                            Symbol.SymbolBest(stoken, bidPx, bidQty, askPx, askQty);
                            break;
                        case "b":
                            int.TryParse(chunks[1], out stoken);
                            int.TryParse(chunks[2], out bidPx);
                            int.TryParse(chunks[3], out bidQty);
                            int.TryParse(chunks[4], out askPx);
                            int.TryParse(chunks[5], out askQty);
                            Symbol.SymbolBest(stoken, bidPx, bidQty, askPx, askQty);
                            break;
                        // V record: token, open, high, low, close, average and open interest,
                        // followed by two more fields.
                        case "V":
                            int stok, open, high, low, close, avg;
                            uint oi;
                            int.TryParse(chunks[1], out stok);
                            int.TryParse(chunks[2], out open);
                            int.TryParse(chunks[3], out high);
                            int.TryParse(chunks[4], out low);
                            int.TryParse(chunks[5], out close);
                            int.TryParse(chunks[6], out avg);
                            // Open interest is parsed as unsigned, so a negative value becomes 0.
                            uint.TryParse(chunks[7], out oi);
                            int fev, lev;
                            int.TryParse(chunks[8], out fev);
                            int.TryParse(chunks[9], out lev);
                            Symbol.SymbolOpen(stok, open);
                            Symbol.SymbolHigh(stok, high);
                            Symbol.SymbolLow(stok, low);
                            Symbol.SymbolClose(stok, close);
                            Symbol.SymbolAvg(stok, avg);
                            Symbol.SymbolOI(stok, oi);
                            break;
                    }
                }
                // EndUpdate failures are logged under their own label, apart from parse failures.
                try
                {
                    Symbol.EndUpdate();
                    Trades.EndUpdate();
                }
                catch (Exception ex)
                {
                    Logs.Write(ex, "DataParser EndUpdate");
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "DataParser Snap Process");
            }
        }

        /// <summary>
        /// Converts "yyyyMMdd HHmmss" text to whole seconds since the start of 1980; a time 90
        /// seconds past that base gives 90.
        /// </summary>
        private static int GetJulianTime(string dt)
        {
            DateTime dtm;
            DateTime.TryParseExact(dt, "yyyyMMdd HHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None,
                out dtm);
            return (int)(dtm - new DateTime(1980, 1, 1)).TotalSeconds;
        }

        /// <summary>
        /// Stamps now, so any snapshot within the next 40 s is skipped unless a reset is requested.
        /// </summary>
        public static void SetDisconnectedTime()
        {
            _snapTime = DateTime.Now;
        }
    }
}
