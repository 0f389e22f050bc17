using System.Drawing;

namespace GeneralLib
{
    /// <summary>
    /// 按键分布图中的一个单元（一个键盘或一个签到码）
    /// </summary>
    public class Unit
    {
        public string ID { get; set; }
        /// <summary>
        /// 按键值（答案）
        /// </summary>
        public string Data { get; set; } = "";
        public string Name { get; set; }
        /// <summary>
        /// 填充画刷；调用方按引用比较状态，所以保存传入的对象本身
        /// </summary>
        public Brush Brush { get; set; }
    }
}
