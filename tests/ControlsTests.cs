using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Controls;
using Core;
using Xunit;

namespace Tests
{
    [Collection("Master")]
    public class ControlsTests : IClassFixture<MasterFixture>
    {
        /// <summary>
        /// What the callers hand the windows that read their Args (Manager.Create's argument).
        /// </summary>
        private static readonly Dictionary<string, object> ArgsOf = new Dictionary<string, object>
        {
            { "FrmAdvisoryCal", 0 },
            { "FrmIndexDQ", "NIFTY 50" },
            { "Frmyrtap", new[] { "1001", "0" } },
        };

        /// <summary>
        /// Every window and panel of the Controls assembly that can be made by name (a public
        /// constructor without arguments), made as the work-space manager makes it — the type
        /// found by name in the assembly — then shown, left to run its first messages, and closed.
        /// A panel is shown in a plain form. A modal message a window raises is closed and kept
        /// apart: the test only fails on exceptions.
        /// </summary>
        [Fact]
        public void EveryWindowOpensByNameAndCloses()
        {
            var failures = new List<string>();
            var opened = new List<string>();
            var thread = new Thread(() => OpenAll(failures, opened));
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(5)), "windows still open after 5 minutes");
            Assert.True(failures.Count == 0, string.Join(Environment.NewLine, failures));
            Assert.Contains("FrmHeatMap", opened);
            Assert.Contains("FrmIdxHis", opened);
        }

        private static void OpenAll(List<string> failures, List<string> opened)
        {
            string current = "";
            Application.ThreadException += (s, e) => failures.Add(current + ": " + Describe(e.Exception));
            var assembly = typeof(SymCMenu).Assembly;
            var watchdog = new System.Windows.Forms.Timer { Interval = 100 };
            watchdog.Tick += (s, e) =>
            {
                foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    System.IO.File.AppendAllText("/tmp/ctltest.log", "  modal: " + f.GetType().Name + " " + f.Text + "\n");
                    f.Close();
                }
            };
            watchdog.Start();
            var types = assembly.GetTypes()
                .Where(t => t.IsPublic && !t.IsAbstract && (typeof(Form).IsAssignableFrom(t) || typeof(UserControl).IsAssignableFrom(t)))
                .Where(t => t.GetConstructor(Type.EmptyTypes) != null)
                .OrderBy(t => t.Name);
            foreach (var type in types)
            {
                current = type.Name;
                System.IO.File.AppendAllText("/tmp/ctltest.log", DateTime.Now.ToString("HH:mm:ss.fff") + " " + type.Name + "\n");
                Form form = null;
                try
                {
                    var made = assembly.CreateInstance(type.FullName);
                    form = made as Form;
                    if (form == null)
                    {
                        form = new Form();
                        ((Control)made).Dock = DockStyle.Fill;
                        form.Controls.Add((Control)made);
                    }
                    if (form is WSForm ws && ArgsOf.TryGetValue(type.Name, out var args)) ws.Args = args;
                    form.Show();
                    Pump(400);
                    form.Close();
                    Pump(50);
                    opened.Add(type.Name);
                }
                catch (Exception ex)
                {
                    failures.Add(type.Name + ": " + Describe(ex));
                }
                finally
                {
                    try { form?.Dispose(); } catch (Exception ex) { failures.Add(type.Name + " (dispose): " + Describe(ex)); }
                }
            }
            watchdog.Stop();
        }

        private static void Pump(int ms)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        private static string Describe(Exception ex)
        {
            while (ex is TargetInvocationException && ex.InnerException != null) ex = ex.InnerException;
            var frame = (ex.StackTrace ?? "").Split('\n').FirstOrDefault()?.Trim();
            return ex.GetType().Name + ": " + ex.Message + " " + frame;
        }
    }
}
