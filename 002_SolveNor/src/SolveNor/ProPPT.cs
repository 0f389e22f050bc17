// Namespace imported by PanelVote.cs and PanelSlideCompVote.cs; nothing in it is used yet.
namespace ProPPT
{
    internal static class ProPPTNamespace { }
}
