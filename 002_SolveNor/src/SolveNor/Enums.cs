/*
 * Declares the enums shared across the add-in: slide types, slide-tag keys, chart and response
 * states, data-label kinds, logo choices and config keys. ResponseType and TagKey members are
 * saved by name, so renaming one would leave names already stored in presentations unmatched.
 * DataTabType fixes its numbers explicitly instead.
 */
using System;

// Enums of the add-in. Member names are stored as text in slide tags and the database.
namespace SolveNor
{
    // Slide type, stored by name in tag ARS_RESPONSETYPE; None (0) for untagged slides.
    public enum ResponseType
    {
        /// <summary>
        /// Implicit numbers run from None = 0 to CompVote = 21; adding new members at the end keeps
        /// the numbers of existing ones.
        /// </summary>
        None, Slide, SignIn, Group, Choice, Judge,
        Order, Number, Text, Vote, Grade, Score,
        Poll, Image, DynamicCurve, ScoreRankChart, ScoreRankGroupChart, ScoreRankGroupMVP,
        SlideCompChart, SlideCompGroup, OperatorSlide, CompVote
    }

    // Slide-tag names: "ARS_" + member name (see TagSet).
    public enum TagKey
    {
        /// <summary>
        /// Spelling counts: each member name is the tag name after "ARS_", so Choice_OptionCount is
        /// stored as tag ARS_Choice_OptionCount.
        /// </summary>
        ResponseType, Responsed, ResponseTimer, IsExistChart,
        Pictrue_ShowByHand, RankChartColShow, SlideTitle_AutoSet, SlideTitle_AutoSetText,
        ChartPara_DataLabelFontSize, ChartPara_DataPercentBase, ChartPara_ShowTime, ChartPara_ShowWindow,
        ChartPara_Type, Choice_CorrectAnswer, Choice_CorrectAnswer2, Choice_IisN,
        Choice_OptionCount, Choice_OptionLimit, Choice_ScoreMode, Choice_ScoreOption,
        Choice_ScoreOptionZero, Choice_ScoreRight, Choice_ScoreWrong, Grade_OptionCount,
        Group_OptionCount, Judge_CorrectAnswer, Judge_CorrectAnswer2, Judge_ScoreMode,
        Judge_ScoreOption, Judge_ScoreOptionZero, Judge_ScoreRight, Judge_ScoreWrong,
        KeypadPara_ModifyMode, KeypadPara_OptionMode, KeypadPara_SecrecyMode, Number_CorrectAnswer,
        Number_DecimalFormat, Number_HighRange, Number_LowRange, Number_ScoreRight,
        Number_ScoreWrong, Order_AABB, Order_CorrectAnswer, Order_IisN,
        Order_OptionCount, Order_OptionLimit, Order_ScoreMode, Order_ScoreOption,
        Order_ScoreRight, Order_ScoreWrong, Order_SortResult, Picture_Height_Bar,
        Picture_Height_Column, Picture_Height_Pie, Picture_Left_Bar, Picture_Left_Column,
        Picture_Left_Pie, Picture_Top_Bar, Picture_Top_Column, Picture_Top_Pie,
        Picture_Width_Bar, Picture_Width_Column, Picture_Width_Pie, Poll_CandidatesCount,
        /// <summary>
        /// Poll_CandidatesID_ and Poll_CandidatesName_ are stems: the candidate index is appended
        /// to form each candidate's tag.
        /// </summary>
        Poll_CandidatesID_, Poll_CandidatesName_, Poll_EffectiveVotes, Poll_Multi,
        ResponsePara_CanVote, ResponsePara_CanVoteGroup, ResponsePara_NameMode, ResponsePara_SlideBackMusic,
        ResponsePara_VoteRateField, Score_DecimalFormat, Score_HighRange, Score_JudgeGroupDetail_GroupName,
        Score_JudgeGroupDetail_GroupValue, Score_JudgeRage, Score_LowRange, Score_RemoveHighCount,
        Score_RemoveLowCount, Score_ResultFormat, Score_RunTimeShowScore, Score_ShowAvg,
        Score_ShowAvgGroup, Score_ShowAvgTableGroup, Score_ShowTotal, SignInUIDRandom,
        SignIn_AutoPageTime, SignIn_CodeField, SignIn_Mode, SignIn_NumOnePage,
        SingIn_TextNot, SingIn_TextOK, SlideCompChartIds, SlideCompGroupGroupID,
        SlideCompGroupSlideID, SlideCompGroupSlideTitle, SlideCompInvert, SlideCompVoteIds,
        Slide_CorrectNum, Slide_Dueno, Slide_IsResponsed, Slide_OptionText,
        Slide_OptionText_ShapeID, Slide_ParticipantNum, Slide_ScoreAVG, Slide_ScoreSUM,
        Slide_SubmitNum, Slide_VoteMean, Slide_VoteMedian, Slide_VoteRange,
        Vote_OptionCount, ChartPara_Color_
    }

    public enum ChartViewType
    {
        csHide, csStart, csStop
    }

    public enum ResponseStatus
    {
        bsReady, bsStart, bsStop
    }

    // Names equal the data-label shape names (DataTabAttributes.Style).
    public enum DataLabelType
    {
        /// <summary>
        /// Lists the same 21 kinds in the same order as AppSettings.DataTabType, so a number taken
        /// from one names the same kind in the other: VOTENOP and VoteNoP are both 7. Keep the two
        /// in step when adding a kind.
        /// </summary>
        TIMER, DUENO, VOTENO, ANSWER, CRRECTNO, SUMSCORE,
        AVGSCORE, VOTENOP, VOTENOPV, CRRECTNOP, CRRECTNOPV, PARTICIPATE,
        VOTEMEAN, VOTEMiss, VOTEMissP, VOTEMissPV, AVGScoreGroup, AVGScoreTableGroup,
        AVGScoreTableGroupDetail, VoteMedian, VoteRange
    }

    public enum OEMLogos
    {
        /// <summary>
        /// TorteNix is 0, the enum's default value.
        /// </summary>
        TorteNix, ZX, oem3eAnalyzer, oemBrinoriaKiado, oemDradeTor, oemEasyTest,
        oemFenvaRen, oemJalbeVia, oemLorlaZo, oemOptionMaker, oemPowerVote, oemRENRIREL,
        oemsytaNex
    }

    public enum OEMLogos2
    {
        /// <summary>
        /// TorteNix is 0, the enum's default value.
        /// </summary>
        TorteNix, oemLorlaZoForWELVENO
    }

    // Keys of GlobalInfo.GetConfig (section [Config] of System.ini).
    public enum ConfigKey
    {
        HideChartPic
    }

    public class AppSettings
    {
        // Data-label kinds; numbers match Api_DataResult.GetLableType.
        public enum DataTabType
        {
            /// <summary>
            /// Explicit values keep each number fixed even if members are reordered.
            /// </summary>
            Timer = 0, DueNo = 1, VoteNo = 2, Answer = 3, CorrectNo = 4, SumScore = 5, AvgScore = 6,
            VoteNoP = 7, VoteNoPV = 8, CorrectNoP = 9, CorrectNoPV = 10, Participate = 11, VoteMean = 12,
            VoteMiss = 13, VoteMissP = 14, VoteMissPV = 15, AvgScoreGroup = 16, AvgScoreTableGroup = 17,
            AvgScoreTableGroupDetail = 18, VoteMedian = 19, VoteRange = 20
        }
    }
}
