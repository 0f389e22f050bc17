/*
 * Converts enum values to prefixed names and back. NamePrevStr is static on the generic class, so
 * each T keeps its own prefix. GetEnum strips that prefix before a case-insensitive parse.
 */
using System;

namespace GeneralLib
{
    /// <summary>
    /// 枚举与名称互转；NamePrevStr 是名称前缀，每个 T 各有一份（TagSet 设为 "ARS_"）
    /// </summary>
    public class EnumName<T>
    {
        public static string NamePrevStr { get; set; } = "";

        public static string GetName(T value)
        {
            return NamePrevStr + value;
        }

        /// <summary>
        /// 名称（可带前缀，不区分大小写）转枚举；空或未知名称给 default(T)
        /// </summary>
        public static T GetEnum(string name)
        {
            name = (name ?? "").Trim();
            if (NamePrevStr.Length > 0 && name.StartsWith(NamePrevStr)) name = name.Substring(NamePrevStr.Length);
            if (name.Length == 0) return default(T);
            try
            {
                // Enum.Parse also accepts numeric text such as "7", so IsDefined turns numbers
                // that match no member into default(T), as it does parse failures.
                object v = Enum.Parse(typeof(T), name, true);
                return Enum.IsDefined(typeof(T), v) ? (T)v : default(T);
            }
            catch
            {
                return default(T);
            }
        }
    }
}
