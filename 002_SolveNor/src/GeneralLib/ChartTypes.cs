namespace GeneralLib
{
    /// <summary>
    /// 图表类型（名称存于幻灯片标签和窗体 Tag 中）；ctText 表示只显示文字，不画图
    /// </summary>
    public enum ChartTypes
    {
        ctBar,
        ctBarBox,
        ctColumn,
        ctColumnBox,
        ctPie,
        ctText
    }
}
