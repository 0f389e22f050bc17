/*
 * Connection state and settings for one base station; MySDK fills only BaseID and BaseState before
 * raising OnBaseConnect.
 */
namespace ToolKit
{
    /// <summary>
    /// 基站的连接状态和参数（频点、蜂鸣器、键盘范围）
    /// </summary>
    public class BasePar
    {
        public int BaseID;
        /// <summary>1 已连接，-3 全部断开（端口关闭），其他值该基站断开</summary>
        public int BaseState;
        public int BaseChannel;
        public int BuzzerMode;
        public int KeyIDMin;
        public int KeyIDMax;
    }
}
