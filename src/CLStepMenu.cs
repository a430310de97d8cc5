/// <summary>
/// Holds string keys for three guide flows: a play tutorial, a picture game and a voice-condition
/// game. Every constant's value is spelled exactly like its own name.
/// </summary>
public class CLStepMenu
{
    // 玩法引导
    public const string Instruction = "Instruction";
    /// <summary>
    /// These are const fields, so C# copies their values into any assembly that uses them; after a
    /// value changes, those assemblies must be rebuilt to see it.
    /// </summary>
    public const string LearHowToPlay = "LearHowToPlay";
    /// <summary>
    /// Values are case-sensitive strings, so rowTwo1 does not equal RowTwo1 under ordinary string
    /// comparison.
    /// </summary>
    public const string rowTwo1 = "rowTwo1";
    public const string rowTwo2 = "rowTwo2";
    public const string rowTwo3 = "rowTwo3";
    public const string IntroductionToVertical = "IntroductionToVertical";
    public const string IntroductionToVertical2 = "IntroductionToVertical2";
    public const string ToVerticalClick1 = "ToVerticalClick1";
    public const string ToVerticalClick2 = "ToVerticalClick2";
    public const string LastTwoIntroduce = "LastTwoIntroduce";
    public const string LastTwoTh1_1 = "LastTwoTh1_1";
    public const string LastTwoTh1_2 = "LastTwoTh1_2";
    public const string LastTwoTh2_1 = "LastTwoTh2_1";
    public const string LastTwoTh2_2 = "LastTwoTh2_2";
    public const string EndGuide = "EndGuide";

    // 看图游戏
    public const string VLIntroduce = "VLIntroduce";

    // 条件语音游戏
    public const string conditionShowByVoice = "conditionShowByVoice";
    public const string GiveConditionGetAnswer = "GiveConditionGetAnswer";
    public const string LetMeHaveATry = "LetMeHaveATry";
    public const string PleaseListenVoice = "PleaseListenVoice";
    public const string AnswerThisQuestion = "AnswerThisQuestion";
    /// <summary>
    /// Right holds only the plain word Right, so any other text with the same spelling compares
    /// equal to it.
    /// </summary>
    public const string Right = "Right";
    public const string SecondQuestion = "SecondQuestion";
    public const string listenSecond = "listenSecond";
    public const string AnswerSecond = "AnswerSecond";
    public const string VeryNice = "VeryNice";
    public const string EndVoiceGuide = "EndVoiceGuide";
}
