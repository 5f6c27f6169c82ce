namespace Prog.WorkSpaces
{
    /// <summary>
    /// Edits a work space of the user: it opens, and its windows, as the user leaves them, are
    /// kept under its name when another work space opens.
    /// </summary>
    public static class WorkSpaceEditor
    {
        public static void EditCustomWorkSpace(string name)
        {
            WorkSpaceManager.LoadCustomWS(name);
            if (WorkSpaceManager.ActiveWorkSpace == name) WorkSpaceManager.Editing = name;
        }
    }
}
