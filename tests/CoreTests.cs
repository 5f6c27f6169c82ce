/*
 * Unit tests for Core: registering and removing commands with EventManager, compression, default
 * feature grants, replacing a TableManager, and unlocking the workstation. They also check the IO
 * errors of settings export and import. Tests that change static state restore it afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using Core;
using Core.Table;
using Xunit;

namespace Tests
{
    public class CoreTests
    {
        /// <summary>
        /// A command that records the argument of each Action call under the ID "TEST.PROBE".
        /// </summary>
        private class Probe : Command
        {
            public readonly List<object> Calls = new List<object>();
            public override string ID => "TEST.PROBE";
            public override void Action(object obj) { Calls.Add(obj); }
        }

        [Fact]
        public void CommandInitRegistersItsActionWithEventManager()
        {
            var probe = new Probe();
            probe.Init();
            EventManager.Invoke("TEST.PROBE", "arg");
            // Invoking an ID that has no handler does nothing and throws nothing.
            EventManager.Invoke("TEST.UNKNOWN", "ignored");
            Assert.Equal(new object[] { "arg" }, probe.Calls);
            EventManager.Remove("TEST.PROBE", probe.Action);
            EventManager.Invoke("TEST.PROBE", "after");
            Assert.Single(probe.Calls);
        }

        [Fact]
        public void CompressionRoundTripsText()
        {
            string text = "NSE,RELIANCE,2450.5\r\nBSE,TCS,3300";
            Assert.Equal(text, X.Pack.Compression.Decompress(X.Pack.Compression.Compress(text)));
        }

        [Fact]
        public void FeatureMasterGrantsNothingUnpaid()
        {
            Assert.False(FeatureMaster.AcceptedSilent("THEMES"));
            Assert.Equal(0, FeatureMaster.TotalChart);
        }

        /// <summary>
        /// Not inlined, so the manager that Get returns lives only in this frame and is unreachable
        /// once Replace returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Replace(string source, TableManager by)
        {
            TableManagers.Get(source);
            TableManagers.Set(source, by);
        }

        [Fact]
        public void AReplacedTableManagerStaysReplacedAfterTheOldOneIsCollected()
        {
            var current = new TableManager("CoreTests.Screen");
            Replace("CoreTests.Screen", current);
            // The collection and finalizers run before the check, so any cleanup of the discarded
            // manager would already have affected the registry.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Assert.Same(current, TableManagers.Get("CoreTests.Screen"));
            TableManagers.RemoveTableStructure("CoreTests.Screen");
        }

        [Fact]
        public void AWrongPasswordLeavesTheWorkstationLocked()
        {
            // The password and the lock flag are both restored in finally, so later tests see the
            // original state.
            string saved = LoginManager.TempNewPassword;
            LoginManager.TempNewPassword = "secret";
            var dialog = UnlockWorkStation.Instance;
            var ok = typeof(UnlockWorkStation).GetMethod("btnOK_Click", BindingFlags.NonPublic | BindingFlags.Instance);
            try
            {
                WorkStation.IsWorkstationLocked = true;
                dialog.Controls["txtPwd"].Text = "wrong";
                ok.Invoke(dialog, new object[] { null, EventArgs.Empty });
                Assert.True(WorkStation.IsWorkstationLocked);
                dialog.Controls["txtPwd"].Text = "secret";
                ok.Invoke(dialog, new object[] { null, EventArgs.Empty });
                Assert.False(WorkStation.IsWorkstationLocked);
            }
            finally
            {
                LoginManager.TempNewPassword = saved;
                WorkStation.IsWorkstationLocked = false;
            }
        }

        [Fact]
        public void SettingsExportAndImportTellAnIOError()
        {
            // The path uses a fresh GUID directory, so it does not exist; both export and import
            // must then throw an IOException or a subclass of it, such as
            // DirectoryNotFoundException.
            string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "settings.usf");
            Assert.ThrowsAny<IOException>(() => ExportImportUserSettings.SaveUserSettings(missing));
            Assert.ThrowsAny<IOException>(() => ExportImportUserSettings.ReadUserSettings(missing));
        }
    }
}
