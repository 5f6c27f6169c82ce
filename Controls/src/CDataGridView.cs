using System.Windows.Forms;

namespace Controls
{
    /// <summary>A grid that paints through a back buffer, so it does not flicker while it refills.</summary>
    public class CDataGridView : DataGridView
    {
        public CDataGridView()
        {
            DoubleBuffered = true;
        }
    }
}
