namespace GeneralLib
{
    /// <summary>
    /// MySeat 翻页按钮事件，beNext 为 true 表示下一页
    /// </summary>
    public delegate void DePageClick(bool beNext);
}
