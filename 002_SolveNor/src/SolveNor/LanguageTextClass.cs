/*
 * Every label property reads its text afresh on each get, with nothing cached, so a language
 * loaded later shows up on the next read. Each property pairs one key of the language file with
 * the English text used when no language is loaded.
 */
namespace SolveNor
{
    // Report labels, read from the language file's section "ReportExcel" when they are asked for.
    public class LanguageTextClass
    {
        /// <summary>
        /// Gives def without any file lookup while GlobalInfo.SysLanguage is null; otherwise the
        /// lookup goes through its LPT reader with def passed on as the fallback, so e.g. Score
        /// asks for key "Score" and falls back to "Score".
        /// </summary>
        static string Read(string key, string def)
        {
            return GlobalInfo.SysLanguage == null ? def : GlobalInfo.SysLanguage.LPT.ReadString("ReportExcel", key, def);
        }

        public string NumberCount { get { return Read("NumberCount", "Count"); } }
        public string NumberPercent { get { return Read("NumberPercent", "Percent"); } }
        public string NumberCountRate { get { return Read("NumberCountRate", "Weighted Count"); } }
        public string CorrectRate { get { return Read("CorrectRate", "Correct Rate"); } }
        /// <summary>
        /// Unlike the other defaults this one ends in a space, which separates it from any text
        /// appended after it.
        /// </summary>
        public string OpratorHead { get { return Read("OpratorHead", "Operator: "); } }
        public string ResponseType { get { return Read("ResponseType", "Type"); } }
        public string Score { get { return Read("Score", "Score"); } }
        public string VotedCount { get { return Read("VotedCount", "Voted"); } }
        public string KeypadID { get { return Read("KeypadID", "Keypad ID"); } }
        public string Rank { get { return Read("Rank", "Rank"); } }
        public string QuestionCount { get { return Read("QuestionCount", "Questions"); } }
        public string Name { get { return Read("Name", "Name"); } }
        public string CorrectCount { get { return Read("CorrectCount", "Correct"); } }
        public string TopicTitle { get { return Read("TopicTitle", "Question"); } }
        public string Result { get { return Read("Result", "Answer"); } }
        public string Option { get { return Read("Option", "Options"); } }
        public string CorrectAnswer { get { return Read("CorrectAnswer", "Correct Answer"); } }
        public string Speed { get { return Read("Speed", "Speed"); } }
    }
}
