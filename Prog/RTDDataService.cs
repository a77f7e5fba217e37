/*
 * Serves the spreadsheet RTD component's requests over a local named pipe, one text line in and
 * one line out per connection. Start launches ten background threads, each running ServerLoop:
 * create a pipe instance, wait for a client, read one request, answer it, disconnect, then start
 * over with a new instance. The _running flag, shared by all threads, is set by Start and cleared
 * by Stop, and the loops check it between steps. ProcessRequest parses the "topic|token_flag" line
 * and GetDataValue picks the source by topic, from the Controls helpers or the Data layer;
 * failures come back as error strings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Security.Principal;
using System.Text;
using System.Threading;
using AppLogs;
using ExData;
using Symbols;

namespace Prog
{
    /// <summary>
    /// RTD Data Service - Receives data requests from RTD DLL via named pipe
    /// </summary>
    public class RTDDataService
    {
        /// <summary>
        /// Start sets it before launching the threads, so their loops do not exit at once.
        /// </summary>
        private bool _running = false;
        private List<Thread> _serverThreads = new List<Thread>();
        /// <summary>
        /// Both the thread count and the pipe's maximum instance count, so each thread holds one
        /// instance and up to ten clients are served at once.
        /// </summary>
        private const int MAX_CONNECTIONS = 10;

        public bool IsRunning
        {
            get { return _running; }
        }

        public void Start()
        {
            // A second Start while running is ignored, so the threads are not doubled.
            if (_running)
                return;

            _running = true;
            _serverThreads.Clear();
            
            Logs.Debug(String.Format("RTD Pipe Server starting at {0:HH:mm:ss.fff}", DateTime.Now));

            // Create multiple server threads for concurrent connections
            for (int i = 0; i < MAX_CONNECTIONS; i++)
            {
                Thread t = new Thread(ServerLoop);
                t.IsBackground = true;
                t.Name = String.Format("RTD Pipe Server {0}", i);
                t.Start();
                _serverThreads.Add(t);
            }

            Logs.Debug(String.Format("RTD Pipe Server: {0} threads started", MAX_CONNECTIONS));
        }

        public void Stop()
        {
            Logs.Debug(String.Format("RTD Pipe Server stopping at {0:HH:mm:ss.fff}", DateTime.Now));
            // Clearing the flag ends the waiting loops within 500 ms; threads still busy with a
            // client get the Join below.
            _running = false;
            
            // Give threads time to finish
            Thread.Sleep(500);
            
            // Each live thread is joined for at most one second, so Stop returns within about 10.5
            // s.
            foreach (Thread t in _serverThreads)
            {
                if (t.IsAlive)
                    t.Join(1000);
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
                    // Only the current user may open the pipe or add instances to it: on Windows by
                    // its ACL, under Mono (which takes no ACL) by the current-user-only option
                    // 0x20000000, which .NET Framework does not know.
                    bool windows = Environment.OSVersion.Platform == PlatformID.Win32NT;
                    PipeSecurity pipeSecurity = windows ? CreatePipeSecurity() : null;
                    
                    // Asynchronous is needed for BeginWaitForConnection below; the limit of 10
                    // instances lets every thread hold one at a time.
                    pipeServer = new NamedPipeServerStream(
                        "IXDEVIK_DataPipe",
                        PipeDirection.InOut,
                        MAX_CONNECTIONS,
                        PipeTransmissionMode.Byte,
                        PipeOptions.Asynchronous | (windows ? PipeOptions.None : (PipeOptions)0x20000000),
                        1024,
                        1024,
                        pipeSecurity);

                    // A pipe that another user made first keeps its owner: this instance would be theirs.
                    if (windows && !pipeServer.GetAccessControl().GetOwner(typeof(SecurityIdentifier)).Equals(pipeSecurity.GetOwner(typeof(SecurityIdentifier))))
                        throw new UnauthorizedAccessException("IXDEVIK_DataPipe belongs to another user");

                    // Wait for connection, looking every 500 ms whether the service stops: an instance
                    // given up while waiting can take the next client with it (Mono)
                    IAsyncResult result = pipeServer.BeginWaitForConnection(null, null);
                    
                    // WaitOne returns true once a client connects; otherwise _running is checked
                    // again every 500 ms.
                    while (!result.AsyncWaitHandle.WaitOne(500) && _running) { }
                    if (!_running)
                    {
                        pipeServer.Dispose();
                        // Set to null so the finally block does not dispose it again; continue
                        // then leaves the loop because _running is false.
                        pipeServer = null;
                        continue;
                    }
                    
                    pipeServer.EndWaitForConnection(result);

                    // A client that connected just as Stop ran is dropped without a reply.
                    if (!_running)
                    {
                        if (pipeServer.IsConnected)
                            pipeServer.Disconnect();
                        continue;
                    }

                    // Read request
                    using (StreamReader reader = new StreamReader(pipeServer, Encoding.UTF8, false, 1024, true))
                    {
                        // One line is one request; the reader and the writer below leave the pipe
                        // open on dispose (their last argument), so the reply can follow and
                        // Disconnect still works.
                        string request = reader.ReadLine();
                        
                        // A client that closes without sending, or sends an empty line, gets no
                        // reply.
                        if (!String.IsNullOrEmpty(request) && _running)
                        {
                            string response = ProcessRequest(request);
                            
                            using (StreamWriter writer = new StreamWriter(pipeServer, Encoding.UTF8, 1024, true))
                            {
                                writer.WriteLine(response);
                                writer.Flush();
                            }
                            
                            // Waits until the client has read the reply, so Disconnect does not
                            // discard unread bytes.
                            if (windows) // Mono has no pipe drain
                                pipeServer.WaitForPipeDrain();
                        }
                    }

                    if (pipeServer.IsConnected)
                        pipeServer.Disconnect();
                }
                catch (ObjectDisposedException ex)
                {
                    Logs.Error(ex);
                    // A disposed pipe ends this thread's loop for good; the other threads go on.
                    break;
                }
                catch (IOException)
                {
                    // Connection error, continue
                }
                catch (Exception ex)
                {
                    if (_running)
                        Logs.Error(String.Format("Pipe server error: {0}", ex.Message));
                    // Waits 5 s (less when stopping) before trying again.
                    for (int i = 0; i < 50 && _running; i++) Thread.Sleep(100);
                }
                finally
                {
                    // Every instance is disposed here, with any error from disposing swallowed.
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
        /// Called only on Windows: the current user becomes owner with full control and no rule for
        /// anyone else; ServerLoop compares this owner with the pipe's.
        /// </summary>
        private PipeSecurity CreatePipeSecurity()
        {
            PipeSecurity pipeSecurity = new PipeSecurity();
            pipeSecurity.SetOwner(WindowsIdentity.GetCurrent().User);
            
            // Allow current user full control, and no one else
            PipeAccessRule currentUserRule = new PipeAccessRule(
                WindowsIdentity.GetCurrent().User,
                PipeAccessRights.FullControl,
                System.Security.AccessControl.AccessControlType.Allow);
            
            pipeSecurity.AddAccessRule(currentUserRule);
            
            return pipeSecurity;
        }

        /// <summary>
        /// Process requests from RTD DLL
        /// </summary>
        private string ProcessRequest(string request)
        {
            try
            {
                // Request format: "topic|token_isIndex"
                string[] parts = request.Split('|');
                // The line splits on every '|', so anything but exactly one '|' is FORMAT_ERROR;
                // "impvol|12345_0" gives topic "impvol" and item "12345_0".
                if (parts.Length != 2)
                    return "FORMAT_ERROR";

                string topic = parts[0];
                string item = parts[1];

                // Parse token and determine if it's an index
                string[] itemParts = item.Split('_');
                if (itemParts.Length < 2)
                    return "ITEM_ERROR";

                // Flag "1" marks an index named by the first part, e.g. "ABC_1"; any other flag
                // means a numeric token, so "12345_0" gives token 12345. Parts past the second are
                // ignored.
                bool isIndex = itemParts[1] == "1";
                int token = 0;

                // For an index, token stays 0, and topics that do not branch on isIndex, such as
                // impvol, receive that 0.
                if (!isIndex)
                {
                    if (!Int32.TryParse(itemParts[0], out token))
                        return "TOKEN_ERROR";
                }

                // Get data based on topic
                return GetDataValue(topic, item, isIndex, token, itemParts);
            }
            catch (Exception ex)
            {
                Logs.Debug("ProcessRequest error: " + ex.Message);
                // Exceptions in parsing or lookup become the reply "ERROR: " plus their message
                // instead of reaching ServerLoop.
                return "ERROR: " + ex.Message;
            }
        }

        /// <summary>
        /// Get data value based on topic
        /// </summary>
        private string GetDataValue(string topic, string item, bool isIndex, int token, string[] itemParts)
        {
            string value;

            // Topics match regardless of case, but the static and default cases pass the topic as
            // received.
            switch (topic.ToLower())
            {
                case "impvol":
                    // N2 gives two decimals with group separators in the current culture, e.g.
                    // 12345.678 as "12,345.68" under en-US.
                    value = Controls.GetImpliedVol.GetIV(token).ToString("N2");
                    break;

                case "combinedfutoi":
                    // An index is turned into a token from its upper-cased name by
                    // IndexTokenList.GetIdxToken.
                    if (isIndex)
                        value = Controls.ExcelProcess.GetTotalTradeOI(IndexTokenList.GetIdxToken(itemParts[0].ToUpper())).ToString("N2");
                    else
                        value = Controls.ExcelProcess.GetTotalTradeOI(token).ToString("N2");
                    break;

                case "combinedfutoichg":
                    if (isIndex)
                        value = Controls.ExcelProcess.GetCombinedOiChg(IndexTokenList.GetIdxToken(itemParts[0].ToUpper())).ToString("N2");
                    else
                        value = Controls.ExcelProcess.GetCombinedOiChg(token).ToString("N2");
                    break;

                case "combinedfutoichgper":
                case "combinedfutchgoiper":
                    if (isIndex)
                        value = Controls.ExcelProcess.GetCombinedOiChgPer(IndexTokenList.GetIdxToken(itemParts[0].ToUpper())).ToString("N2");
                    else
                        value = Controls.ExcelProcess.GetCombinedOiChgPer(token).ToString("N2");
                    break;

                case "exchange":
                    if (isIndex)
                        value = "NSE";  // Index is always NSE
                    else
                        value = Symbols.Symbols.MarketName(token);
                    break;

                // Static values - return cached excel values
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
                    // These topics return GetStaticValues' string as it is, without N2 formatting.
                    value = Controls.ExcelProcess.GetStaticValues(topic, isIndex ? IndexTokenList.GetIdxToken(itemParts[0].ToUpper()) : token);
                    break;

                // Default - get from Data layer
                default:
                    // An index is read by its position from Data.Index.IndexPosition of the name
                    // as given, not upper-cased; a symbol by its token.
                    if (isIndex)
                        value = Data.Index.Value(Data.Index.IndexPosition(itemParts[0]), topic);
                    else
                        value = Data.Symbol.Value(token, topic);
                    break;
            }

            return value;
        }
    }
}
