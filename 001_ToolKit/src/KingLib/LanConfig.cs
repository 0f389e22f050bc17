/*
 * A single settable string holding the selected language's name.
 */
namespace KingLib
{
    /// <summary>
    /// 语言配置：当前选择的语言名
    /// </summary>
    public class LanConfig
    {
        public string SelectLanName { get; set; }
    }
}
