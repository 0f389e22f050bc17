namespace GeneralLib
{
    /// <summary>
    /// 图例停靠位置
    /// </summary>
    public enum LegentDockings
    {
        ldRight
    }
}
