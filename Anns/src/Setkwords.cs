using System.Windows.Forms;

namespace Anns
{
    /// <summary>
    /// The keyword panel that the SetKeyword window hosts. Its fields and where the keywords go
    /// are not in the project's files; only the panel that fills the window is.
    /// </summary>
    public class Setkwords : UserControl
    {
        public Setkwords()
        {
            Dock = DockStyle.Fill;
        }
    }
}
