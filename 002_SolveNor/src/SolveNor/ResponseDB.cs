using System;
using System.Collections.Generic;
using GeneralLib;
using Microsoft.Office.Interop.PowerPoint;

namespace SolveNor
{
    /// <summary>
    /// 反馈结果与主题在演示文稿数据库中的读写（ST_Topic、ST_TopicPar、ST_Response、ST_Response2）
    /// </summary>
    public class ResponseDB
    {
        public void LoadResponseData() { throw new NotImplementedException(); }

        public void SaveResponseInfo() { throw new NotImplementedException(); }

        public void SaveResponseData() { throw new NotImplementedException(); }

        public void LoadAuthorKeypadPerson(string slideId, TagSet tags) { throw new NotImplementedException(); }

        public void LoadAuthorKeypadTopic(TagSet tags, int slideIndex) { throw new NotImplementedException(); }

        public TDictionary<string, ResponsePar> GetResponseData(string topicID, ResponseType responseType, List<ResponsePar> lstAll) { throw new NotImplementedException(); }

        public void DeleteTopicResult() { throw new NotImplementedException(); }

        public void SaveResponseResult(Slide sld) { throw new NotImplementedException(); }

        public static Dictionary<string, string> LoadPersonList() { throw new NotImplementedException(); }

        public static void DeleteResponseInfo(string slideId) { throw new NotImplementedException(); }

        public static void DeleteResponseTopic(string slideId) { throw new NotImplementedException(); }

        public static void ShowTableNumberRank(Slide sld, bool beInit) { throw new NotImplementedException(); }

        public static void UpdateSlideIndexToDB() { throw new NotImplementedException(); }
    }
}
