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

        // Null while the PVS SDK is not opened.
        public static PVSServer.MyPVS GetMyPvs()
        {
            return myPvs;
        }

        public static void FreeMyPvs()
        {
            myPvs = null;
            if (frmPvs != null && !frmPvs.IsDisposed) frmPvs.Dispose();
            frmPvs = null;
        }

        public void VoteStop()
        {
            throw new NotImplementedException();
        }
    }
}
