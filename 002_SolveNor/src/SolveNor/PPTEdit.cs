using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using GeneralLib;
using Microsoft.Office.Interop.PowerPoint;

namespace SolveNor
{
    // Edit-mode controller: the slide being edited, its tags and panel, and the database of each presentation.
    public class PPTEdit
    {
        const string PPT_DataBaseID = "ARS_PPT_DBName";
        public static int DefPercentDecCount = 2;

        private Slide slideEdit;

        public Microsoft.Office.Interop.PowerPoint.Application PPT { get; private set; }
        // Presentation -> its database file name in GlobalInfo.DB_PATH; at shutdown the files of closed presentations are deleted.
        public Dictionary<Presentation, string> DicNPres = new Dictionary<Presentation, string>();
        public TagSet TagSet { get; private set; }
        public PanelHost Panel { get; set; }
        public bool CountChange { get; set; }
        public bool LockOptionTextChange { get; private set; }

        // The slide selected in the edit window; TagSet follows its tags.
        public Slide SlideEdit
        {
            get { return slideEdit; }
            set { slideEdit = value; TagSet.Tags = value == null ? null : value.Tags; }
        }

        public ResponseType ResponseTypeSlideEdit
        {
            get { return SlideEdit == null ? ResponseType.None : PPTOper.GetSlideType(SlideEdit); }
        }

        public PPTEdit(Microsoft.Office.Interop.PowerPoint.Application app)
        {
            PPT = app;
            TagSet = new TagSet();
        }

        // Makes pres's database the current one: a presentation tagged ARS_PPT_DBName keeps its file
        // (made again from the template when missing), a new one gets a copy of the template.
        public void OpenPresDB(Presentation pres)
        {
            try
            {
                string name = pres.Tags[PPT_DataBaseID] ?? "";
                if (name == "" && DicNPres.ContainsKey(pres)) name = DicNPres[pres];
                try { GlobalInfo.DBOperation.CloseConn(); } catch { }
                // CopySystemDB writes the template over the file named by DBName, so a new presentation starts from "".
                GlobalInfo.DBName = name;
                if (name != "" && File.Exists(GlobalInfo.DB_PATH + name))
                {
                    GlobalInfo.DBOperation.OpenConn(GlobalInfo.DB_PATH + name, "");
                    GlobalInfo.UpdateDB();
                }
                else
                    GlobalInfo.CopySystemDB(pres);
                if (GlobalInfo.DBName != "") DicNPres[pres] = GlobalInfo.DBName;
            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, "");
            }
        }

        // Links the presentation to the current database (tag ARS_PPT_DBName).
        public static void UpdatePresPathToDB(Presentation pres)
        {
            pres.Tags.Add(PPT_DataBaseID, GlobalInfo.DBName);
            if (Globals.TorteNixARSAddIn != null && Globals.TorteNixARSAddIn.PPTEdit != null)
                Globals.TorteNixARSAddIn.PPTEdit.DicNPres[pres] = GlobalInfo.DBName;
        }

        // Redraws the chart picture and labels of sld.
        public void InitChart(bool rebuild, Slide sld, bool showEnd, bool force)
        {
            throw new NotImplementedException();
        }

        // Writes optionCount option lines into the slide's option text box.
        public void ModifyOptionText(int optionCount)
        {
            throw new NotImplementedException();
        }

        // Comma-separated 1-based correct options of sld.
        public string GetSlideCorrectAnswer(Slide sld, ResponseType responseType)
        {
            throw new NotImplementedException();
        }

        public List<RankGroupMVPData> GetRankGroupMVPData(Slide sld)
        {
            throw new NotImplementedException();
        }
    }
}
