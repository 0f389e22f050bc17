// Stand-in for VSTO (Visual Studio Tools for Office runtime) so the add-in can run without Office.
namespace Microsoft.Office.Tools
{
    public interface ICachedDataProvider
    {
        bool IsCacheInitialized { get; }
        void FillCachedData(object hostItem);
        void StartCaching(object obj, string memberName);
        void StopCaching(object obj, string memberName);
        bool IsCached(object obj, string memberName);
        bool NeedsFill(object obj, string memberName);
    }
}
