// Stand-in for PowerPoint's interop (Microsoft.Office.Interop.PowerPoint / Microsoft.Office.Core), for running the add-in without PowerPoint.
using System.Collections;
using System.Collections.Generic;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public class Presentations : IEnumerable<Presentation>
    {
        readonly Application app;
        internal readonly List<Presentation> List = new List<Presentation>();
        int untitled;

        internal Presentations(Application app) { this.app = app; }

        public int Count => List.Count;

        // A new empty presentation, named like PowerPoint's "Presentation1".
        public Presentation Add(MsoTriState WithWindow = MsoTriState.msoTrue)
        {
            var p = new Presentation(app, "Presentation" + ++untitled);
            List.Add(p);
            return p;
        }

        // Reads the stand-in's own XML file written by Presentation.SaveAs/Save/SaveCopyAs.
        public Presentation Open(string FileName, MsoTriState ReadOnly = MsoTriState.msoFalse, MsoTriState Untitled = MsoTriState.msoFalse, MsoTriState WithWindow = MsoTriState.msoTrue)
        {
            var p = new Presentation(app, null) { FullName = FileName };
            PresentationFile.Read(p, FileName);
            List.Add(p);
            return p;
        }

        public IEnumerator<Presentation> GetEnumerator() => new List<Presentation>(List).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
