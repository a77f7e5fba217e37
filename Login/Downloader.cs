/*
 * Fetches update files from a server into an Updates folder under the application's startup path.
 * DownloadFiles first pulls a tab-separated manifest, Amendment.txt, in one blocking call, and
 * GetFileNames keeps the entries newer than the current version. The files then download one at a
 * time: GetFilesFromServer starts an async download tagged with its list index, and the completion
 * handler starts the next index. DownloadFiles waits by pumping the message loop until the proceed
 * flag is set, and reports success only if no step failed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Core;
using System.ComponentModel;

namespace Login
{
    public class Downloader
    {
        CWC wc;
        /// <summary>
        /// Manifest entries, relative to the Updates folder, in download order; the completion
        /// handler indexes into this list.
        /// </summary>
        List<String> lFiles;
        /// <summary>
        /// Set once the download chain ends, by success or failure; the wait loop in DownloadFiles
        /// exits on it.
        /// </summary>
        bool proceed = false;
        /// <summary>
        /// Cleared by any failed step and ANDed into the result of DownloadFiles.
        /// </summary>
        bool IsDownloadComplete = true;
        bool IsOrder = true;
        string filesPathServer = "https://" + Login.AutoupdateIP + "/AutoUpdateIM";
        string OrderfilesPathServer=Core.LoginManager.HttpProtocal + Core.LoginManager.AuthenticationIP +"/AUIMNonTradeTcp";
        string appPath = Application.StartupPath;
        string filesPathClient = Application.StartupPath + "\\" + "Updates";
        private object locker = new object();
       
        public event DownloadProgressChangedEventHandler OnProgressChanged;
        public Downloader(bool IsOrderUpdate)
        {
            wc = new CWC();
            if (IsOrderUpdate == false)
                wc.BaseAddress = filesPathServer;
            else
            wc.BaseAddress =OrderfilesPathServer ;
            // BaseAddress was already set from the bare paths; only these two fields gain the
            // Updates suffix, so the manifest URL becomes e.g.
            // .../AutoUpdateIM\Updates//Amendment.txt.
            filesPathServer+="\\" + "Updates";
           
            OrderfilesPathServer += "\\" + "Updates";
            wc.UseDefaultCredentials = true;
            wc.DownloadProgressChanged += wc_DownloadProgressChanged;
            wc.DownloadFileCompleted += wc_DownloadFileCompleted;
        }
        #region Event Handling 
        void wc_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {

            // A cancel started by the progress handler also lands here, so it fails the whole
            // update.
            if (e.Error != null || e.Cancelled)
            {
                ConfirmBox.Show("There was problem while downloading the updates...\r\n"+e.Error);
                // Delete updates folder since it coulndt be downloaded completly
                try
                {
                    // Removes the partly downloaded folder; a failure to delete is ignored.
                    if (Directory.Exists(filesPathClient))
                        Directory.Delete(filesPathClient, true);
                }catch { }
                lock (locker)
                {
                    IsDownloadComplete = false;
                   proceed = true;
                }
            }
            else
            {
                // UserState is the array passed to DownloadFileAsync, and index 1 is the position
                // of the finished file, e.g. "3" leads to a request for entry 4.
                int cur = Convert.ToInt32(((string[])e.UserState)[1]);
                cur++;
                // After the last entry no new download starts, so the chain ends with success.
                if (cur < lFiles.Count)
                {                  
                    if (!GetFilesFromServer(cur, IsOrder))
                        lock (locker)
                        {
                            IsDownloadComplete = false;
                            proceed = true;
                        }
                }
                else
                    proceed = true;
            }
        }       
        void wc_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            OnProgressChanged(sender, e);
            // A length of zero, or -1 when the server sends none, cancels the file.
            if (e.TotalBytesToReceive <= 0)
                wc.CancelAsync();
        }
        #endregion
        #region Methods
        public bool DownloadFiles(string currVers, string newVers,bool IsOrderUpdate)
        {
            bool res = true;
             IsOrder = IsOrderUpdate;
            try 
            {
                // Only a normal update starts from an empty folder; an order update keeps files
                // already in Updates.
                if (Directory.Exists(filesPathClient) && IsOrderUpdate == false)
                    Directory.Delete(filesPathClient, true);
                Directory.CreateDirectory(filesPathClient);
                // A separate blocking client, shadowing the field, fetches the manifest so the
                // field's async handlers do not fire for it.
                using (CWC wc = new CWC())
                    if (IsOrderUpdate == false)
                        wc.DownloadFile(new Uri(filesPathServer + "//" + "Amendment.txt"), filesPathClient + "\\" + "Amendment.txt");
                    else
                        wc.DownloadFile(new Uri(OrderfilesPathServer + "//" + "Amendment.txt"), filesPathClient + "\\" + "Amendment.txt");
               
                if (File.Exists(filesPathClient + "\\" + "Amendment.txt"))
                {
                    lFiles = GetFileNames(currVers, filesPathClient + "\\" + "Amendment.txt");
                    if(lFiles.Count>0)
                    res = GetFilesFromServer(0,IsOrderUpdate);
                   
                    // DoEvents keeps the window responsive while the chained callbacks run; an
                    // empty list or a failed first start skips the wait, and an empty list returns
                    // true.
                    while (!proceed && res && lFiles.Count > 0)
                    {
                        Application.DoEvents();
                    }
                }
                else
                    res = false;
            }
            catch (Exception e) 
            { 
                res = false;
                AppLogs.Logs.Write(e);
            }
            return res && IsDownloadComplete;
        }
      
        private bool GetFilesFromServer(int c,bool IsorderUpdate)
        {
            bool res = true;
            try
            {
                String fName = "";
                // Only the second segment is used in the URL, e.g. "Lib\a.dll" is requested as
                // "a.dll" but saved as Updates\Lib\a.dll.
                if (lFiles[c].Contains("\\"))
                    fName = lFiles[c].Split('\\')[1];
                else
                    fName = lFiles[c];
                if (IsorderUpdate == false)
                {
                    // login.dll is not fetched in a normal update; the call moves straight to the
                    // next entry so the chain keeps going.
                    if (fName.ToLower().Equals("login.dll"))
                    {
                        // Skipped here, so the chain goes on with the next file or ends.
                        if (c + 1 < lFiles.Count)
                            return GetFilesFromServer(c + 1, IsorderUpdate);
                        proceed = true;
                        return true;
                    }
                    // The string array travels as UserState: entry, index and total count.
                    wc.DownloadFileAsync(new Uri(filesPathServer + "//" + fName), filesPathClient + "\\" + lFiles[c], new string[] { lFiles[c], c.ToString(), lFiles.Count.ToString() });
                }
                else
                    wc.DownloadFileAsync(new Uri(OrderfilesPathServer + "//" + fName), filesPathClient + "\\" + lFiles[c], new string[] { lFiles[c], c.ToString(), lFiles.Count.ToString() });

            }
            catch (Exception e) 
            {
                res = false; 
                AppLogs.Logs.Write(e);
            }
            return res;
        }
        private List<string> GetFileNames(string cv, string fpath)
        {
            int currVersion = Convert.ToInt32(cv);
            List<string> flist = new List<string>();
            using (StreamReader s = new StreamReader(fpath))
            {
                string str = "";
                while ((str = s.ReadLine()) != null)
                {
                    string[] fields = str.Split('\t');
                    // Lines without exactly four tab-separated fields are ignored; a non-numeric
                    // version throws, and DownloadFiles reports that as failure.
                    if (fields.Length == 4)
                    {
                        // Field 0 is a version number, e.g. with current version 10, a line
                        // starting with 12 is kept and one starting with 10 is not.
                        if (Convert.ToInt32(fields[0]) > currVersion)
                        {
                            if ((fields[2].ToLower() != "login.dll") || IsOrder == true)
                            {
                                // Repeated names are added once, and names that resolve outside
                                // the Updates folder are dropped.
                                if (!flist.Contains(fields[2]) && IsInsideClientFolder(fields[2]))
                                    flist.Add(fields[2]);
                            }
                        }
                    }
                }
            }
            return flist;
        }
        private bool IsInsideClientFolder(string name)
        {
            try
            {
                // The trailing separator keeps a sibling folder such as UpdatesX from matching the
                // prefix; "..\a.dll" resolves outside and gives false, as does a path that throws.
                string basePath = Path.GetFullPath(filesPathClient).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string fullPath = Path.GetFullPath(filesPathClient + "\\" + name);
                return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion
    }

}
