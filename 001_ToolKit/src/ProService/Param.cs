/*
 * A serializable, string-keyed bag carried by each request and reply; Pa is created with the
 * object.
 */
using System;
using System.Collections.Generic;

namespace ProService
{
    /// <summary>
    /// 插件与 ToolKit 之间一次请求或回复的参数
    /// </summary>
    [Serializable]
    public class Param
    {
        public Dictionary<string, object> Pa { get; } = new Dictionary<string, object>();
    }
}
