/// <summary>
/// Holds event-name constants for guide steps, each value spelled exactly as its constant name.
/// ExcuteNextStep compares names with a step's EventName using C# string equality, which is exact
/// and case-sensitive, so "rowTwo1" would not match "RowTwo1". The guide scripts shown pass
/// matching string literals such as "NB_VoiceShow", "Instruction" and "rowTwo3" rather than
/// referencing these fields, so changing a value here does not change them. The class has no state
/// and no methods.
/// </summary>
public class StepMenu
{
    public const string ClickStartButton = "ClickStartButton";
    public const string showMoneyCount = "showMoneyCount";
    public const string showHowToGetMoney = "showHowToGetMoney";
    public const string willEnterGames = "willEnterGames";
    public const string NB_ButtonInstruction = "NB_ButtonInstruction";
    public const string NB_ButtonPositionShow = "NB_ButtonPositionShow";
    public const string NB_VoiceInstruction = "NB_VoiceInstruction";
    public const string NB_VoiceShow = "NB_VoiceShow";
    public const string LetMeLearn = "LetMeLearn";
    public const string PleaseListen = "PleaseListen";
    public const string IfIsSame = "IfIsSame";
    public const string IfIsSameClickVoice = "IfIsSameClickVoice";
    public const string CongratulationRight = "CongratulationRight";
    public const string IfWrongAlsoShow = "IfWrongAlsoShow";
    public const string WatchPos = "WatchPos";
    public const string StartPositionInstruction = "StartPositionInstruction";
    public const string BeforeRemember = "BeforeRemember";
    public const string rememberBirdPos = "rememberBirdPos";
    public const string RightClickPosButton = "RightClickPosButton";
    public const string IfRightScoreAdd = "IfRightScoreAdd";
    public const string LetMeReviewRules = "LetMeReviewRules";
    public const string ReviewRules = "ReviewRules";
    public const string DoActualCombat = "DoActualCombat";
    public const string Instruction = "Instruction";
    public const string LearHowToPlay = "LearHowToPlay";
    public const string rowTwo1 = "rowTwo1";
    public const string rowTwo2 = "rowTwo2";
    public const string rowTwo3 = "rowTwo3";
    public const string ReEnterIndex = "ReEnterIndex";
    public const string ClickDan = "ClickDan";
    public const string EndAllGuide = "EndAllGuide";
    public const string ShowDanInformation = "ShowDanInformation";
}
