// Stand-in for PowerPoint's interop (Microsoft.Office.Interop.PowerPoint / Microsoft.Office.Core), for running the add-in without PowerPoint.
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
    public class Slides : IEnumerable<Slide>
    {
        readonly Presentation pres;
        internal readonly List<Slide> List = new List<Slide>();

        internal Slides(Presentation pres) { this.pres = pres; }

        public int Count => List.Count;
        public Slide this[object Index] => List[(int)Index - 1];

        // Inserts a slide at the 1-based Index; a title-only layout gets a title placeholder.
        public Slide Add(int Index, PpSlideLayout Layout)
        {
            var s = new Slide(pres, pres.NextSlideID++);
            List.Insert(Index - 1, s);
            if (Layout == PpSlideLayout.ppLayoutTitleOnly) s.Shapes.AddTitle();
            return s;
        }

        public Slide FindBySlideID(int SlideID)
        {
            var s = List.Find(x => x.SlideID == SlideID);
            if (s == null) throw new COMException("No slide has SlideID " + SlideID + ".");
            return s;
        }

        // A snapshot, so slides may be added or deleted while looping.
        public IEnumerator<Slide> GetEnumerator() => new List<Slide>(List).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
