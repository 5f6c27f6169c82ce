/*
 * Answers text requests over a named pipe with values taken from Symbol, Index and ExcelProcess.
 * Start launches ten background threads, each running ServerLoop with its own server instance of
 * the same pipe name. Each connection carries one line in and one line out before it is dropped.
 * All threads share the _running flag. Stop clears it, and each loop notices within its 500 ms
 * connection wait. A request reads "topic|item". ProcessRequest checks this shape and derives the
 * token, and GetDataValue maps the topic to a lookup, with errors returned as plain text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Threading;
using AppLogs;
using Controls;
using Data;
using ExData;
using Symbols;

namespace Prog
{
    public class RTDDataService
    {
        /// <summary>
        /// Shared by every server thread. Clearing it is the only way the loops are told to end.
        /// </summary>
        private bool _running = false;
        private List<Thread> _serverThreads = new List<Thread>();
        /// <summary>
        /// Sets both the number of threads started and the most server instances the pipe name
        /// allows, so each thread can hold one instance.
        /// </summary>
        private const int MAX_CONNECTIONS = 10;

        public bool IsRunning => _running;

        public void Start()
        {
            // Calling Start while running does nothing, so the thread count never goes above
            // MAX_CONNECTIONS.
            if (_running)
                return;

            _running = true;

            _serverThreads.Clear();

            // Create multiple threads, each with its own pipe server instance
            Logs.Debug($"RTD Pipe Server starting at {DateTime.Now:HH:mm:ss.fff}");
            for (int i = 0; i < MAX_CONNECTIONS; i++)
            {
                Thread thread = new Thread(ServerLoop);
                // Background threads do not keep the process alive if Stop is never called.
                thread.IsBackground = true;
                thread.Name = $"RTD Pipe Server {i}";
                thread.Start();
                _serverThreads.Add(thread);
            }

            Logs.Debug($"RTD Pipe Server: {MAX_CONNECTIONS} threads started");
        }

        public void Stop()
        {
            Logs.Debug($"RTD Pipe Server stopping at {DateTime.Now:HH:mm:ss.fff}");
            _running = false;

            // Wait for all threads to finish
            Thread.Sleep(500);

            foreach (Thread thread in _serverThreads)
            {
                if (thread.IsAlive)
                {
                    // Each thread gets up to one second to finish. A thread still busy with a
                    // client after that is left running, and the list is cleared anyway.
                    thread.Join(1000);
                }
            }

            _serverThreads.Clear();
            Logs.Debug("RTD Pipe Server stopped");
        }

        private void ServerLoop()
        {
            while (_running)
            {
                NamedPipeServerStream pipeServer = null;
                try
                {
                    // Create pipe with security that allows any user to connect
                    PipeSecurity pipeSecurity = CreatePipeSecurity();

                    // A new instance is created on every pass, because each one serves a single
                    // client and is then disposed.
                    pipeServer = new NamedPipeServerStream(
                        "DARTSCRDE_DataPipe",
                        PipeDirection.InOut,
                        MAX_CONNECTIONS,
                        PipeTransmissionMode.Byte,
                        PipeOptions.Asynchronous,
                        1024,
                        1024,
                        pipeSecurity
                    );

                    // Use async wait with timeout so we can check _running flag
                    IAsyncResult asyncResult = pipeServer.BeginWaitForConnection(null, null);

                    // Wait for connection with timeout to allow checking _running flag
                    if (!asyncResult.AsyncWaitHandle.WaitOne(500) || !_running)
                    {
                        // On timeout the unused instance is disposed and set to null so the
                        // finally block does not dispose it again. The loop then checks _running,
                        // which is why Stop waits 500 ms.
                        pipeServer.Dispose();
                        pipeServer = null;
                        continue;
                    }

                    pipeServer.EndWaitForConnection(asyncResult);

                    if (!_running)
                    {
                        if (pipeServer.IsConnected)
                            pipeServer.Disconnect();
                        continue;
                    }

                    // Both the reader and the writer leave the pipe open when disposed, so
                    // Disconnect and Dispose below still act on a live stream.
                    using (StreamReader reader = new StreamReader(pipeServer, System.Text.Encoding.UTF8, false, 1024, true))
                    {
                        // Exactly one line is read per connection. An empty or missing line gets
                        // no reply and the client is simply disconnected.
                        string request = reader.ReadLine();
                        if (!string.IsNullOrEmpty(request) && _running)
                        {
                            string response = ProcessRequest(request);

                            using (StreamWriter writer = new StreamWriter(pipeServer, System.Text.Encoding.UTF8, 1024, true))
                            {
                                writer.WriteLine(response);
                                writer.Flush();
                            }

                            // Waits until the client has read the reply before disconnecting, so
                            // the response is not lost.
                            pipeServer.WaitForPipeDrain();
                        }
                    }

                    if (pipeServer.IsConnected)
                    {
                        pipeServer.Disconnect();
                    }
                }
                catch (ObjectDisposedException ex)
                {
                    // A disposed pipe ends this thread's loop for good, and it is not restarted
                    // until Stop and Start are called.
                    Logs.Error(ex);
                    break;
                }
                catch (IOException)
                {
                    // Pipe closed normally, continue loop
                    continue;
                }
                catch (Exception ex)
                {
                    // Errors are logged only while running, so failures caused by shutdown stay
                    // quiet.
                    if (_running)
                    {
                        Logs.Error($"Pipe server error: {ex.Message}");
                    }
                    continue;
                }
                finally
                {
                    if (pipeServer != null)
                    {
                        try
                        {
                            pipeServer.Dispose();
                        }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// The everyone group gets data, attribute and read-permission rights but not full control.
        /// The current user gets full control.
        /// </summary>
        private PipeSecurity CreatePipeSecurity()
        {
            PipeSecurity pipeSecurity = new PipeSecurity();

            // Allow everyone to read and write data on the pipe
            PipeAccessRule interactiveRule = new PipeAccessRule(
                new SecurityIdentifier(WellKnownSidType.WorldSid, null),
                PipeAccessRights.ReadData | PipeAccessRights.WriteData |
                PipeAccessRights.ReadAttributes | PipeAccessRights.WriteAttributes |
                PipeAccessRights.ReadExtendedAttributes | PipeAccessRights.WriteExtendedAttributes |
                PipeAccessRights.ReadPermissions,
                AccessControlType.Allow);
            pipeSecurity.AddAccessRule(interactiveRule);

            // Also allow the current user with full control
            PipeAccessRule currentUserRule = new PipeAccessRule(
                WindowsIdentity.GetCurrent().User,
                PipeAccessRights.FullControl,
                AccessControlType.Allow);
            pipeSecurity.AddAccessRule(currentUserRule);

            return pipeSecurity;
        }

        /// <summary>
        /// Example: "impvol|1234_0" gives topic "impvol", token 1234 and a symbol item.
        /// "exchange|ABC_1" is an index item whose token stays 0. Extra underscore parts are
        /// allowed, but an extra '|' gives FORMAT_ERROR.
        /// </summary>
        private string ProcessRequest(string request)
        {
            try
            {
                string[] parts = request.Split('|');
                if (parts.Length != 2)
                    return "FORMAT_ERROR";

                string topic = parts[0];
                string item = parts[1];
                string[] itemParts = item.Split('_');

                if (itemParts.Length < 2)
                    return "ITEM_ERROR";

                // Only an exact "1" in the second part marks an index. Any other value means part
                // 0 must parse as a symbol token.
                bool isIndex = itemParts[1] == "1";
                int token = 0;

                if (!isIndex && !int.TryParse(itemParts[0], out token))
                    return "TOKEN_ERROR";

                return GetDataValue(topic, item, isIndex, token, itemParts);
            }
            catch (Exception exception)
            {
                Logs.Debug("ProcessRequest error: " + exception.Message);
                // Exceptions are returned to the client as text rather than ending the connection
                // loop.
                return "ERROR: " + exception.Message;
            }
        }

        private string GetDataValue(string topic, string item, bool isIndex, int token, string[] itemParts)
        {
            string value;
            // The switch matches the lowercased topic, but the static-value and default branches
            // pass the original text on unchanged.
            switch (topic.ToLower())
            {
                case "impvol":
                    // The IV lookup always uses token, which is 0 for index items. The same holds
                    // for the static-value topics below.
                    value = GetImpliedVol.GetIV(token).ToString("N2");
                    break;
                case "combinedfutoi":
                    if (isIndex)
                    {
                        // Index items turn their uppercased name into a token through
                        // IndexTokenList before the OI lookup.
                        value = ExcelProcess.GetTotalTradeOI(IndexTokenList.GetIdxToken(itemParts[0].ToUpper())).ToString("N2");
                    }
                    else
                    {
                        value = ExcelProcess.GetTotalTradeOI(token).ToString("N2");
                    }
                    break;
                case "combinedfutoichg":
                    if (isIndex)
                    {
                        value = ExcelProcess.GetCombinedOiChg(IndexTokenList.GetIdxToken(itemParts[0].ToUpper())).ToString("N2");
                    }
                    else
                    {
                        value = ExcelProcess.GetCombinedOiChg(token).ToString("N2");
                    }
                    break;
                case "combinedfutoichgper":
                case "combinedfutchgoiper":
                    if (isIndex)
                    {
                        value = ExcelProcess.GetCombinedOiChgPer(IndexTokenList.GetIdxToken(itemParts[0].ToUpper())).ToString("N2");
                    }
                    else
                    {
                        value = ExcelProcess.GetCombinedOiChgPer(token).ToString("N2");
                    }
                    break;
                case "exchange":
                    if (isIndex)
                    {
                        // Every index item reports "NSE" without any lookup.
                        value = "NSE";
                    }
                    else
                    {
                        value = Symbols.Symbols.MarketName(token);
                    }
                    break;
                case "one_yer_ret":
                case "day_five_ret":
                case "mon_one_ret":
                case "yer_todate_ret":
                case "blbrplow":
                case "sblbrphigh":
                case "symbol_isinnum":
                case "optiontype":
                case "symbol_popen":
                case "5days_avg_vol":
                case "peravgvol":
                    value = ExcelProcess.GetStaticValues(topic, token);
                    break;
                default:
                    // Any other topic is passed straight through as the field name, to Index.Value
                    // for indexes or Symbol.Value for symbols.
                    if (isIndex)
                    {
                        value = Index.Value(Index.IndexPosition(itemParts[0]), topic);
                    }
                    else
                    {
                        value = Symbol.Value(token, topic);
                    }
                    break;
            }

            return value;
        }
    }
}
