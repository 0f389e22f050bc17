/*
 * A combo box entry pairing display text with a string value; the index passed to it is not
 * stored.
 */
namespace GeneralLib
{
    /// <summary>
    /// 下拉框项：显示 Name（DisplayMember），值为 EnumValue（ValueMember）
    /// </summary>
    public class ComboItem
    {
        public string Name { get; set; }
        public string EnumValue { get; set; }

        /// <summary>
        /// index 是项在下拉框中的位置，调用方不再读取
        /// </summary>
        public ComboItem(int index, string name, string enumValue)
        {
            Name = name;
            EnumValue = enumValue;
        }

        /// <summary>
        /// Returning Name means a list without DisplayMember still shows the display text.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
