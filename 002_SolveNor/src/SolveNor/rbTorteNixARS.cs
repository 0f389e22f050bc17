using System;
using GeneralLib;
using Microsoft.Office.Tools.Ribbon;

namespace SolveNor
{
    public partial class rbTorteNixARS
    {
        Microsoft.Office.Interop.PowerPoint.Presentation ActivePres = null;

        private void rbTorteNixARS_Load(object sender, RibbonUIEventArgs e)
        {
            GlobalInfo.InitMain();
            Globals.TorteNixARSAddIn.AddinStartupInit();
            tmrCheckActivePres_Tick(tmrCheckActivePres, EventArgs.Empty);
            tmrCheckActivePres.Start();
            tmrRefreshRibbon.Start();
        }

        public void SetBaseConnectStatus(bool connected)
        {
            btnBaseConnect.Label = connected ? "Base connected" : "Base not connected";
        }

        // The active presentation changed: PPTEdit opens (or creates) its database.
        private void tmrCheckActivePres_Tick(object sender, EventArgs e)
        {
            if (Globals.TorteNixARSAddIn.IsExitApp) return;
            Microsoft.Office.Interop.PowerPoint.Presentation pres = null;
            try
            {
                pres = Globals.TorteNixARSAddIn.Application.ActivePresentation;
            }
            catch { }
            if (pres == null || pres == ActivePres) return;
            ActivePres = pres;
            try
            {
                Globals.TorteNixARSAddIn.PPTEdit.OpenPresDB(pres);
            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, "");
            }
        }

        private void tmrRefreshRibbon_Tick(object sender, EventArgs e)
        {
            if (Globals.TorteNixARSAddIn.IsExitApp) return;
            try
            {
                GlobalInfo.RefreshConnectState();
            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, "");
            }
        }
    }
}
