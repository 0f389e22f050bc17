/*
 * Kinds of vote; MySDK.VoteStartType holds one of these values.
 */
namespace ToolKit
{
    public enum VoteType
    {
        SignIn,
        Choices,
        Sequence,
        Number,
        RushAnswer
    }
}
