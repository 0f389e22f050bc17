using System;

namespace SolveNor
{
    public partial class BaseConnect
    {
        // The add-in's own bases from BaseList.ini (GlobalInfo.BASELIST_PATH), [BaseList]: MultiBase (0 one base, 1 several),
        // BaseIDs and BaseIPs, comma lists in the same order; the first base is the single base.
        private void LoadBaseList()
        {
            GeneralLib.INIControl ini = GeneralLib.INIControl.GetInstances(GlobalInfo.BASELIST_PATH);
            MultiBase = ini.ReadString("BaseList", "MultiBase", "0") == "1" ? 1 : 0;
            string[] ids = ini.ReadString("BaseList", "BaseIDs", "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            string[] ips = ini.ReadString("BaseList", "BaseIPs", "").Split(',');
            for (int i = 0; i < ids.Length; i++)
            {
                BasePara para = new BasePara { BaseID = int.Parse(ids[i].Trim()), BaseIPAddress = i < ips.Length ? ips[i].Trim() : "" };
                baseList[para.BaseID.ToString()] = para;
            }
            if (baseList.Count > 0)
            {
                SingleBaseID = this[0].BaseID;
                SingleBaseIP = this[0].BaseIPAddress;
            }
        }
    }
}
