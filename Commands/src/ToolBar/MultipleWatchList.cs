/*
 * Handles MULTIPLEWATCHLIST by showing a message box, without loading any workspace or checking
 * features.
 */
using System;
using Core;
using System.Windows.Forms;

namespace Commands.ToolBar
{
    class MultipleWatchList : Command
    {
        public override string ID { get { return "MULTIPLEWATCHLIST"; } }
        public override void Action(object obj)
        {
            MessageBox.Show("toDo: MWL");
        }
    }
}
