using Controls;

namespace Prog
{
    // The scanners' symbol-list windows: each is the scrip list (FrmScripList) of SList.ScripList,
    // which the scanner fills on the update event it raises before asking for the window
    // (UpdateTSBUScrips, UpdateTSBEScrips, UpdateTSOIScrips, UpdateLSScrips).
    public class FrmTrendScanBullSymList : FrmScripList { }

    public class FrmTrendScanBearSymList : FrmScripList { }

    public class FrmTrendScanOISymList : FrmScripList { }

    public class FrmLiveScanSymList : FrmScripList { }
}
