/*
 * Holds the add-in object and the Office tools factory for the whole add-in, and builds the ribbon
 * collection only when it is first read; setting Factory drops the cached collection so the next
 * read builds it again from the new factory.
 */
namespace SolveNor
{
    public static partial class Globals
    {
        private static global::Microsoft.Office.Tools.Factory _factory;
        private static ThisRibbonCollection _ThisRibbonCollection;

        public static TorteNixARSAddIn TorteNixARSAddIn { get; set; }

        public static global::Microsoft.Office.Tools.Factory Factory
        {
            get { return _factory; }
            set { _factory = value; _ThisRibbonCollection = null; }
        }

        public static ThisRibbonCollection Ribbons
        {
            get
            {
                // Reading Ribbons before Factory is set calls GetRibbonFactory on a null factory
                // and throws.
                if (_ThisRibbonCollection == null) _ThisRibbonCollection = new ThisRibbonCollection(_factory.GetRibbonFactory());
                return _ThisRibbonCollection;
            }
        }
    }
}
