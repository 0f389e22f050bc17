/*
 * Plain data holders with no behaviour beyond get and set. KeyModelInfoParam carries a keypad's ID
 * with model, version and serial values. KeyResponsStatus carries one keypad's response state,
 * with its constructor giving defaults.
 */
namespace SolveNor
{
    /// <summary>
    /// Has no fields and an empty constructor.
    /// </summary>
    public class BusinessARS
    {
        public BusinessARS()
        {
        }
    }
    
    /// <summary>
    /// 设置键盘硬件型号参数
    /// </summary>
    public class KeyModelInfoParam
    {
        /// <summary>
        /// Backing fields for the properties below; none are validated or defaulted, so ints start
        /// at 0 and the serial at null.
        /// </summary>
        private int keyID;
        private int hModel;
        private int hVer;
        private int sVer;
        private string hSerial;
        /// <summary>
        /// ID
        /// </summary>
        public int KeyID
        {
            get { return this.keyID; }
            set { this.keyID = value; }
        }
        /// <summary>
        /// 键盘型号
        /// </summary>
        public int HModel
        {
            get { return this.hModel; }
            set { this.hModel = value; }
        }
        /// <summary>
        /// 硬件版本
        /// </summary>
        public int HVer
        {
            get { return this.hVer; }
            set { this.hVer = value; }
        }
        /// <summary>
        /// 软件版本
        /// </summary>
        public int SVer
        {
            get { return this.sVer; }
            set { this.sVer = value; }
        }
        /// <summary>
        /// 硬件序列号
        /// </summary>
        public string HSerial
        {
            get { return this.hSerial; }
            set { this.hSerial = value; }
        }
    }
    
    /// <summary>
    /// 答题器作答返回状态
    /// </summary>
    public class KeyResponsStatus
    {
        /// <summary>
        /// Backing fields for the properties below; each setter stores the value unchanged, with no
        /// range checks.
        /// </summary>
        private string baseTag;
        private string keyID;
        private int inputStatus;
        private int chargeStatus;
        private double batteryVoltage;
        private int rfIntensity;
        /// <summary>
        /// 基站号
        /// </summary>
        public string BaseTag
        {
            get { return this.baseTag; }
            set { this.baseTag = value; }
        }

        /// <summary>
        /// 键盘号
        /// </summary>
        public string KeyID
        {
            get { return this.keyID; }
            set { this.keyID = value; }
        }

        /// <summary>
        ///输入状态 0-不在线 1-未响应 2-已响应 3-超时 4-输入中
        /// </summary>
        public int InputStatus
        {
            get { return this.inputStatus; }
            set { this.inputStatus = value; }
        }

        /// <summary>
        /// 充电状态 0-未充电 1-充电中 2-未知
        /// </summary>
        public int ChargeStatus
        {
            get { return this.chargeStatus; }
            set { this.chargeStatus = value; }
        }

        /// <summary>
        /// 电量
        /// </summary>
        public double BatteryVoltage
        {
            get { return this.batteryVoltage; }
            set { this.batteryVoltage = value; }
        }

        /// <summary>
        /// 信号强度
        /// </summary>
        public int RfIntensity
        {
            get { return this.rfIntensity; }
            set { this.rfIntensity = value; }
        }

        /// <summary>
        /// Both IDs default to "1". InputStatus starts at -1, outside the documented 0–4 range, so
        /// a fresh instance matches none of those states. The numeric readings start at zero.
        /// </summary>
        public KeyResponsStatus()
        {
            this.BaseTag = "1";
            this.KeyID = "1";
            this.InputStatus = -1;
            this.ChargeStatus = 0;
            this.BatteryVoltage = 0;
            this.RfIntensity = 0;
        }
    }


}
