/*
 * Exercises the MDI work-space manager with probe types of its own. Create opens a form or a view
 * by assembly and name with a source or an argument array and bounds, Save writes what is open to
 * a string, and Load rebuilds it after every form is closed. ProbeSource supplies the signature
 * that is saved and parsed back, and ProbeForm's Accept decides whether an open window is reused.
 * ProbeView keeps the constructor arguments it was made with.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Core;
using Prog.WorkSpaces;
using Xunit;

namespace Tests
{
    public class WorkSpaceTests
    {
        public class ProbeSource : IEventSource
        {
            public int Id;
            /// <summary>
            /// For Id 7 this gives "ProbeSource:7", the text the save check looks for.
            /// </summary>
            public string EventSignature() { return "ProbeSource:" + Id; }
            /// <summary>
            /// Rebuilds a source from its id text; int.Parse throws on text that is not a whole
            /// number.
            /// </summary>
            public IEventSource NewInstance(string sig) { return new ProbeSource { Id = int.Parse(sig) }; }
        }

        public class ProbeForm : WSForm
        {
            public override bool Accept(IEventSource eventSrc)
            {
                // Accepts a source whose Id equals this form's; when neither side is a
                // ProbeSource, both sides are null and it also accepts.
                return (eventSrc as ProbeSource)?.Id == (EventSource as ProbeSource)?.Id;
            }
        }

        public class ProbeView : UserControl
        {
            public readonly string Ws;
            public readonly int Token;
            public ProbeView() { }
            public ProbeView(string ws) { Ws = ws; }
            /// <summary>
            /// Built from the argument array {"Charting", 42} through this constructor, as the view
            /// test asserts; the parameterless one leaves Ws null and Token 0.
            /// </summary>
            public ProbeView(string ws, int token) { Ws = ws; Token = token; }
        }

        private static T[] Open<T>() where T : Form
        {
            // Excludes forms that are already disposed.
            return Application.OpenForms.OfType<T>().Where(f => !f.IsDisposed).ToArray();
        }

        private static void CloseAll()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                f.Close();
            // Lets the close messages be processed before the next check.
            Application.DoEvents();
        }

        [Fact]
        public void MDIWorkSpaceOpensAWindowByNameAndKeepsItThroughSaveAndLoad()
        {
            WorkSpace.SetWorkSpaceManager(new MDIWorkSpace());
            string assembly = typeof(ProbeForm).Assembly.GetName().Name;
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            // Inset from the working area's corner so the bounds lie on screen and come back
            // unchanged.
            var bounds = new Rectangle(area.X + 40, area.Y + 30, 320, 200);
            try
            {
                WorkSpace.Manager.Create(assembly, "ProbeForm", new ProbeSource { Id = 7 }, bounds);
                Application.DoEvents();
                ProbeForm form = Assert.Single(Open<ProbeForm>());
                Assert.Equal(7, ((ProbeSource)form.EventSource).Id);
                Assert.Equal(bounds, form.Bounds);

                // A window that accepts the source is brought forward, not opened again.
                WorkSpace.Manager.Create("ProbeForm", new ProbeSource { Id = 7 });
                Assert.Single(Open<ProbeForm>());

                string saved = WorkSpace.Manager.Save();
                // The saved text holds the assembly, the form name and the source's signature.
                Assert.Contains(assembly + "|ProbeForm|", saved);
                Assert.Contains("|ProbeSource:7", saved);

                CloseAll();
                Assert.Empty(Open<ProbeForm>());
                // Load must reopen the form from the saved text with the same source Id and
                // bounds.
                WorkSpace.Manager.Load(saved);
                Application.DoEvents();
                form = Assert.Single(Open<ProbeForm>());
                Assert.Equal(7, ((ProbeSource)form.EventSource).Id);
                Assert.Equal(bounds, form.Bounds);
            }
            finally
            {
                CloseAll();
            }
        }

        [Fact]
        public void AViewAskedForAsItsWindowIsMadeWithItsArgumentsAndSavedWithThem()
        {
            WorkSpace.SetWorkSpaceManager(new MDIWorkSpace());
            string assembly = typeof(ProbeView).Assembly.GetName().Name;
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            try
            {
                // The name FrmProbeView yields a WSForm hosting a ProbeView made from the two
                // arguments.
                WorkSpace.Manager.Create(assembly, "FrmProbeView", new object[] { "Charting", 42 },
                    new Rectangle(area.X, area.Y, 300, 200));
                Application.DoEvents();
                ProbeView view = Assert.Single(Open<WSForm>().SelectMany(f => f.Controls.OfType<ProbeView>()));
                Assert.Equal("Charting", view.Ws);
                Assert.Equal(42, view.Token);

                string saved = WorkSpace.Manager.Save();
                Assert.Contains("|ProbeView|0 0 ", saved);
                // The arguments are saved joined by ';'.
                Assert.Contains("|Charting;42|", saved);

                CloseAll();
                // Editing the saved arguments before Load shows the view is rebuilt from the saved
                // text: Smart and 5 replace Charting and 42.
                WorkSpace.Manager.Load(saved.Replace("Charting;42", "Smart;5"));
                Application.DoEvents();
                view = Assert.Single(Open<WSForm>().SelectMany(f => f.Controls.OfType<ProbeView>()));
                Assert.Equal("Smart", view.Ws);
                Assert.Equal(5, view.Token);
            }
            finally
            {
                CloseAll();
            }
        }
    }
}
