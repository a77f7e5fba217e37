/*
 * Registers a .NET COM server assembly, RTDServer.dll in the application folder, for the current
 * user by writing ProgID and CLSID keys under HKCU Software\Classes, and removes them again.
 * RegisterRTD loads the assembly to read its CLSID from the GuidAttribute. It then asks
 * IsProperlyRegistered whether both the default and 64-bit registry views already point at this
 * DLL path. It skips work when they do and the DLL's write time is not newer than the timestamp
 * saved at the last successful registration. Otherwise it deletes old keys in several hives,
 * writes fresh keys into both views, checks again, and saves a new timestamp only if that check
 * passes. UnregisterRTD finds the CLSID through the ProgID key and runs the same cleanup.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using AppLogs;
using System.Reflection;

namespace Prog
{
    /// <summary>
    /// RTD COM Server Registration Helper
    /// </summary>
    public class RTDRegistration
    {
        private const string PROGID = "IXDEVIK.RTDServer";
        private const string CLASS_NAME = "RTDServer.RTDServer";
        /// <summary>
        /// Filled from the saved registry timestamp during RegisterRTD and compared with the DLL's
        /// write time. It starts at MinValue, which any real write time exceeds.
        /// </summary>
        private static DateTime _lastRegistrationTime = DateTime.MinValue;

        /// <summary>
        /// Register RTD COM server
        /// </summary>
        public static void RegisterRTD()
        {
            try
            {
                Logs.Debug("=== RTD Registration Start ===");

                // Get exact path to RTDServer.dll
                string dllPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RTDServer.dll");
                
                // Every early return below leaves the registry unchanged; errors are logged, never
                // thrown to the caller.
                if (!File.Exists(dllPath))
                {
                    Logs.Debug("RTD ERROR: RTDServer.dll not found at: " + dllPath);
                    return;
                }

                Logs.Debug("RTD DLL Path: " + dllPath);

                // Load the assembly and get the type
                Assembly asm = Assembly.LoadFrom(dllPath);
                Type rtdType = asm.GetType(CLASS_NAME);
                
                if (rtdType == null)
                {
                    Logs.Debug("RTD ERROR: RTD type not found: " + CLASS_NAME);
                    return;
                }

                // Get GUID from the type (this is the CLSID)
                GuidAttribute guidAttr = (GuidAttribute)Attribute.GetCustomAttribute(rtdType, typeof(GuidAttribute));
                if (guidAttr == null)
                {
                    Logs.Debug("RTD ERROR: GUID attribute not found");
                    return;
                }

                // Formatted as the braced upper-case GUID. CheckRegistryView compares the ProgID's
                // CLSID value with this string exactly, so the written and expected forms must
                // match.
                string clsid = "{" + guidAttr.Value.ToUpper() + "}";
                Logs.Debug("RTD CLSID: " + clsid);

                // Check if already registered with the correct path
                if (IsProperlyRegistered(clsid, dllPath))
                {
                    _lastRegistrationTime = GetLastRegistrationTime();
                    
                    // Check if DLL is newer than last registration
                    FileInfo dllInfo = new FileInfo(dllPath);
                    // A missing or unreadable timestamp gives MinValue, so the DLL counts as newer
                    // and re-registration goes ahead. Example: DLL written at 10:00:05 and
                    // timestamp saved at 10:00:07, so the DLL is not newer and the method returns.
                    if (dllInfo.LastWriteTime > _lastRegistrationTime)
                    {
                        Logs.Debug("RTD DLL was updated, forcing re-registration");
                        Logs.Debug("RTD DLL modified: " + dllInfo.LastWriteTime.ToString());
                        Logs.Debug("RTD Last registered: " + _lastRegistrationTime.ToString());
                        // Continue to re-register
                    }
                    else
                    {
                        Logs.Debug("RTD Already registered correctly - skipping");
                        return;
                    }
                }

                // Clean ALL old registrations regardless of path
                Logs.Debug("RTD Registration needed - cleaning up ALL old entries...");
                // Removes the ProgID keys and this CLSID's keys in every listed hive before
                // rewriting, so values left by a registration at another path do not linger.
                CleanupRegistry(clsid);
                
                // Register manually with current path
                Logs.Debug("RTD Creating registry entries with current path...");
                RegisterManually(dllPath, clsid, asm);
                
                // Reruns the same two-view check; the timestamp is saved only on success, so a
                // failed attempt is retried on the next call.
                if (IsProperlyRegistered(clsid, dllPath))
                {
                    SaveLastRegistrationTime(DateTime.Now);
                    Logs.Debug("SUCCESS: RTD registered!");
                }
                else
                {
                    Logs.Debug("RTD WARNING: Registration verification failed");
                }
            }
            catch (Exception ex)
            {
                Logs.Debug("RTD ERROR: " + ex.Message);
                Logs.Error(ex);
            }
        }

        /// <summary>
        /// Any access or parse failure returns MinValue, which makes RegisterRTD treat the DLL as
        /// newer than the last registration.
        /// </summary>
        private static DateTime GetLastRegistrationTime()
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\IXDEVIK\RTDRegistration"))
                {
                    if (key == null)
                        return DateTime.MinValue;

                    string timeStr = key.GetValue("LastRegistrationTime")?.ToString();
                    if (string.IsNullOrEmpty(timeStr))
                        return DateTime.MinValue;

                    return DateTime.Parse(timeStr);
                }
            }
            catch
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Stores local time to whole seconds in a fixed format that GetLastRegistrationTime reads
        /// back with DateTime.Parse. A failure here is ignored, which only means the next run
        /// registers again.
        /// </summary>
        private static void SaveLastRegistrationTime(DateTime timestamp)
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\IXDEVIK\RTDRegistration"))
                {
                    key.SetValue("LastRegistrationTime", timestamp.ToString("yyyy-MM-dd HH:mm:ss"));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Manually register RTD in registry with proper .NET attributes
        /// </summary>
        private static void RegisterManually(string dllPath, string clsid, Assembly assembly)
        {
            // Get assembly details
            string assemblyName = assembly.FullName;
            // The runtime version, full assembly name and codebase written below let the runtime
            // locate and load the assembly; the version also names a subkey under InprocServer32.
            string runtimeVersion = assembly.ImageRuntimeVersion;
            string version = assembly.GetName().Version.ToString();
            string codeBase = "file:///" + dllPath.Replace("\\", "/");

            Logs.Debug("RTD Runtime Version: " + runtimeVersion);
            Logs.Debug("RTD Assembly Version: " + version);
            Logs.Debug("RTD CodeBase: " + codeBase);

            // FIRST: Create in default view
            Logs.Debug("RTD Registering in default (32-bit) view...");
            // Registry.CurrentUser uses the view matching the process bitness. The explicit 64-bit
            // view below covers the other view, and a failure there is logged without stopping the
            // method.
            CreateRegistryKeys(Registry.CurrentUser, clsid, assemblyName, runtimeVersion, version, codeBase);
            
            // SECOND: Create in 64-bit view 
            try
            {
                Logs.Debug("RTD Registering in 64-bit view...");
                using (RegistryKey key64 = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64))
                {
                    CreateRegistryKeys(key64, clsid, assemblyName, runtimeVersion, version, codeBase);
                    Logs.Debug("RTD Registered in 64-bit view");
                }
            }
            catch (Exception ex)
            {
                Logs.Debug("RTD 64-bit view registration error: " + ex.Message);
                Logs.Error(ex);
            }

            Logs.Debug("RTD Registry keys created in both views");
        }

        /// <summary>
        /// Writes the same key set under rootKey. CreateSubKey opens keys that already exist, so
        /// rerunning overwrites values rather than duplicating keys.
        /// </summary>
        private static void CreateRegistryKeys(RegistryKey rootKey, string clsid, string assemblyName, string runtimeVersion, string version, string codeBase)
        {
            // HKCU: IXDEVIK.RTDServer = RTDServer.RTDServer
            using (RegistryKey key = rootKey.CreateSubKey(@"Software\Classes\" + PROGID))
            {
                key.SetValue("", CLASS_NAME);
            }

            // HKCU: IXDEVIK.RTDServer\CLSID = {GUID}
            using (RegistryKey key = rootKey.CreateSubKey(@"Software\Classes\" + PROGID + @"\CLSID"))
            {
                key.SetValue("", clsid);
            }

            // HKCU: CLSID\{GUID} = RTDServer.RTDServer
            using (RegistryKey key = rootKey.CreateSubKey(@"Software\Classes\CLSID\" + clsid))
            {
                key.SetValue("", CLASS_NAME);
            }

            // HKCU: CLSID\{GUID}\InprocServer32
            using (RegistryKey key = rootKey.CreateSubKey(@"Software\Classes\CLSID\" + clsid + @"\InprocServer32"))
            {
                // mscoree.dll is the .NET runtime shim. COM loads it in-process, and it uses the
                // Class, Assembly, RuntimeVersion and CodeBase values to create CLASS_NAME.
                key.SetValue("", "mscoree.dll");
                key.SetValue("ThreadingModel", "Both");
                key.SetValue("Class", CLASS_NAME);
                key.SetValue("Assembly", assemblyName);
                key.SetValue("RuntimeVersion", runtimeVersion);
                key.SetValue("CodeBase", codeBase);
            }

            // HKCU: CLSID\{GUID}\InprocServer32\{Version}
            using (RegistryKey key = rootKey.CreateSubKey(@"Software\Classes\CLSID\" + clsid + @"\InprocServer32\" + version))
            {
                key.SetValue("Class", CLASS_NAME);
                key.SetValue("Assembly", assemblyName);
                key.SetValue("RuntimeVersion", runtimeVersion);
                key.SetValue("CodeBase", codeBase);
            }

            // HKCU: CLSID\{GUID}\ProgId = IXDEVIK.RTDServer
            using (RegistryKey key = rootKey.CreateSubKey(@"Software\Classes\CLSID\" + clsid + @"\ProgId"))
            {
                key.SetValue("", PROGID);
            }

            // HKCU: CLSID\{GUID}\Implemented Categories\{00020400-0000-0000-C000-000000000046}
            using (RegistryKey key = rootKey.CreateSubKey(@"Software\Classes\CLSID\" + clsid + @"\Implemented Categories\{00020400-0000-0000-C000-000000000046}"))
            {
            }
        }

        /// <summary>
        /// Attempts twelve deletions across HKCU, HKLM, HKCR and the HKLM Wow6432Node branch. Each
        /// failure is caught on its own, so one denied hive does not stop the rest.
        /// </summary>
        private static void CleanupRegistry(string clsid)
        {
            // Counts calls that did not throw. Because DeleteKey ignores missing keys, absent keys
            // count too, so the logged total can reach 12 when none of the keys exist.
            int deleted = 0;

            // Try to delete from HKCU, HKLM and Classes Root
            
            // HKCU (current user - 32/64 bit based on process)
            deleted += DeleteKey(Registry.CurrentUser, @"Software\Classes\" + PROGID) ? 1 : 0;
            deleted += DeleteKey(Registry.CurrentUser, PROGID) ? 1 : 0;
            deleted += DeleteKey(Registry.CurrentUser, @"Software\Classes\CLSID\" + clsid) ? 1 : 0;
            deleted += DeleteKey(Registry.CurrentUser, @"CLSID\" + clsid) ? 1 : 0;

            // HKLM (local machine - 32/64 bit based on process)
            deleted += DeleteKey(Registry.LocalMachine, @"Software\Classes\" + PROGID) ? 1 : 0;
            deleted += DeleteKey(Registry.LocalMachine, PROGID) ? 1 : 0;
            deleted += DeleteKey(Registry.LocalMachine, @"Software\Classes\CLSID\" + clsid) ? 1 : 0;
            deleted += DeleteKey(Registry.LocalMachine, @"CLSID\" + clsid) ? 1 : 0;

            // Classes Root (top-level)
            deleted += DeleteKey(Registry.ClassesRoot, PROGID) ? 1 : 0;
            deleted += DeleteKey(Registry.ClassesRoot, @"CLSID\" + clsid) ? 1 : 0;

            // Wow6432Node (32-bit registry on 64-bit systems)
            deleted += DeleteKey(Registry.LocalMachine, @"Software\Wow6432Node\Classes\" + PROGID) ? 1 : 0;
            deleted += DeleteKey(Registry.LocalMachine, @"Software\Wow6432Node\Classes\CLSID\" + clsid) ? 1 : 0;

            Logs.Debug("RTD Deleted " + deleted.ToString() + " old registry key(s)");
        }

        private static bool DeleteKey(RegistryKey root, string path)
        {
            try
            {
                // throwOnMissingSubKey is false, so a missing key returns normally; only errors
                // such as denied access reach the catch and give false.
                root.DeleteSubKeyTree(path, false);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// True only when both views pass CheckRegistryView. If the 64-bit view cannot be opened,
        /// registered64 stays false and the result is false.
        /// </summary>
        private static bool IsProperlyRegistered(string clsid, string dllPath)
        {
            try
            {
                string expectedCodeBase = "file:///" + dllPath.Replace("\\", "/");
                
                // Check default view
                bool registered32 = CheckRegistryView(Registry.CurrentUser, clsid, expectedCodeBase);
                
                // Check 64-bit view
                bool registered64 = false;
                try
                {
                    using (RegistryKey key64 = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64))
                    {
                        registered64 = CheckRegistryView(key64, clsid, expectedCodeBase);
                    }
                }
                catch { }

                Logs.Debug("RTD Registration check: 32-bit=" + registered32.ToString() + ", 64-bit=" + registered64.ToString());

                return registered32 && registered64;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Checks only the ProgID-to-CLSID mapping and the InprocServer32 CodeBase; other written
        /// values, such as Assembly or RuntimeVersion, are not compared.
        /// </summary>
        private static bool CheckRegistryView(RegistryKey rootKey, string clsid, string expectedCodeBase)
        {
            try
            {
                // Check ProgID
                using (RegistryKey key = rootKey.OpenSubKey(@"Software\Classes\" + PROGID + @"\CLSID"))
                {
                    if (key == null)
                        return false;

                    string value = key.GetValue("")?.ToString();
                    // Exact, case-sensitive comparison with the braced upper-case CLSID built in
                    // RegisterRTD.
                    if (value != clsid)
                        return false;
                }

                // Check CLSID InprocServer32
                using (RegistryKey key = rootKey.OpenSubKey(@"Software\Classes\CLSID\" + clsid + @"\InprocServer32"))
                {
                    if (key == null)
                        return false;

                    string codeBase = key.GetValue("CodeBase")?.ToString();
                    if (string.IsNullOrEmpty(codeBase))
                        return false;

                    // Check if the codebase matches our current DLL path
                    if (!codeBase.Equals(expectedCodeBase, StringComparison.OrdinalIgnoreCase))
                    {
                        return false; // Registered but pointing to old/different path
                    }
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Unregister RTD
        /// </summary>
        public static void UnregisterRTD()
        {
            try
            {
                Logs.Debug("=== RTD Unregister Start ===");

                // Read from the ProgID key in the default HKCU view only. If that key is missing,
                // nothing is deleted, even where other hives still hold entries.
                string clsid = null;
                try
                {
                    using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Classes\" + PROGID + @"\CLSID"))
                    {
                        clsid = key?.GetValue("")?.ToString();
                    }
                }
                catch { }

                if (!string.IsNullOrEmpty(clsid))
                {
                    // The saved timestamp stays in place, but IsProperlyRegistered then fails, so
                    // the next RegisterRTD registers again regardless of that timestamp.
                    CleanupRegistry(clsid);
                    Logs.Debug("RTD unregistered");
                }
                else
                {
                    Logs.Debug("RTD not registered");
                }
            }
            catch (Exception ex)
            {
                Logs.Debug("RTD Unregister error: " + ex.Message);
                Logs.Error(ex);
            }
        }
    }
}
