/*
 * Exposes the add-in's rbTorteNixARS ribbon as a typed property, fetched through GetRibbon on
 * every access.
 */
namespace SolveNor
{
    public sealed partial class ThisRibbonCollection : global::Microsoft.Office.Tools.Ribbon.RibbonCollectionBase
    {
        internal ThisRibbonCollection(global::Microsoft.Office.Tools.Ribbon.RibbonFactory factory) : base(factory) { }

        public rbTorteNixARS rbTorteNixARS { get { return this.GetRibbon<rbTorteNixARS>(); } }
    }
}
