namespace GeneralLib
{
    /// <summary>
    /// 图表数据标签类型（名称存于幻灯片标签和窗体 Tag 中）
    /// </summary>
    public enum LabelTypes
    {
        ltNone,
        ltNumberValue,
        ltPercent,
        ltNumberValueAndPercent
    }
}
