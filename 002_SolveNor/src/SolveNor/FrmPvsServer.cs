using System;
using System.Windows.Forms;

namespace SolveNor
{
    // Host of the PVS SDK (W52/W00/W40 keypads); one instance for the add-in.
    public partial class FrmPvsServer : Form
    {
        static FrmPvsServer frmPvs = null;
        static PVSServer.MyPVS myPvs = null;

        public event OnPvsBaseConnectEvent OnBaseConnectEvent;
        public event OnPvsBaseEvent OnBaseEvent;
        public event OnPvsCommErrEx OnCommErrEx;
        public event OnPvsCommErrSys OnCommErrSys;

        public FrmPvsServer()
        {
            InitializeComponent();
        }

        public static FrmPvsServer GetFrmPvs()
        {
            if (frmPvs == null || frmPvs.IsDisposed) frmPvs = new FrmPvsServer();
            return frmPvs;
        }

        // The PVS SDK, opened at the first call with a PVS keypad type (GetSdkType 1); null with any other type. Its base
        // events come out as this form's OnBaseConnectEvent.
        public static PVSServer.MyPVS GetMyPvs()
        {
            if (myPvs == null && GlobalInfo.GetSdkType() == 1)
            {
                FrmPvsServer frm = GetFrmPvs();
                myPvs = new PVSServer.MyPVS();
                myPvs.BaseConnectEvent += (id, status) => { if (frm.OnBaseConnectEvent != null) frm.OnBaseConnectEvent(id, status); };
            }
            return myPvs;
        }

        // Frees the PVS SDK; the form stays, with the handlers BaseConnect (made once, by InitMain) gave its events.
        public static void FreeMyPvs()
        {
            myPvs = null;
        }

        // Stops the show's running vote, as the vote bar does (before the bases are opened again).
        public void VoteStop()
        {
            FrmVoteBar bar = Globals.TorteNixARSAddIn.frmVoteBar;
            if (bar != null && bar.IsVoteStart) bar.VoteStart(false);
        }
    }
}
