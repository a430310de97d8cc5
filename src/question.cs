/*
 * Builds and runs a spoken logic puzzle with yes/no answers. Awake derives a difficulty level and
 * a time limit from the stored ELO. CreateQuestion then draws `level` random clues, each saying
 * two names differ in age (大/小) or share or differ in personality (相似/相反). It skips repeats and
 * clues that contradict earlier ones, and folds each kept clue into age chains (ALLRelationList)
 * or personality groups (ALLopsList). GameStart plays every clue as audio, then writes one
 * question whose yes/no answer comes from those stored facts, and starts the countdown in Update.
 * Answer or a timeout calls Finished, which updates the ELO in PlayerPrefs and moves to the next
 * scene after one or two puzzles.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/*
 * 单纯实体:<名字,属性>
 * 比较依赖属性:<实体1   比较依赖的属性 实体2>
 * 
 * 需要问话玩家回答的:<是/否>
 * <名字1 和/与 名字2   的_____ 相似/相反>
 * <名字1  比  名字2   的         年龄>  大/小
 * 
 *
 注意:关系分为拿对错和性格,年龄,而年龄不注意性格`
 *
 */
public class question : MonoBehaviour
{
    /// <summary>
    /// Audio source on this object; every clip here is played through it via
    /// GameManager.SoundsShow.
    /// </summary>
    AudioSource ad;
    /// <summary>
    /// Holds the clip last loaded by MakeQuestion's coroutine, which reuses it for each of the four
    /// fragments.
    /// </summary>
    AudioClip ac;
    /// <summary>
    /// Countdown bar, looked up by tag "血条" on each CreateQuestion; Update sets its value to
    /// currentTime / AllTime.
    /// </summary>
    Slider slid;

    #region 介词与关系行为-模式选择
    /// <summary>
    /// Maps a relation to a clip index for prepositionArr: 0 for the age relations, 1 for the
    /// personality ones.
    /// </summary>
    Dictionary<string, int> RelationPre = new Dictionary<string, int>()
    {
        {"大",0},
        {"小",0},
        {"相似",1},
        {"相反",1},
    };
    /// <summary>
    /// Maps each relation to the attribute it compares; used to pick the name_attribute clip and
    /// build subtitle and hint text.
    /// </summary>
    Dictionary<string, string> RelationModel = new Dictionary<string, string>()
    {
        {"相反","性格"},
        {"相似","性格"},
        {"大","年龄"},
        {"小","年龄"}
    };
    /// <summary>
    /// Maps an attribute to the joining word used in subtitle and hint text: 比 for age, 和 for
    /// personality.
    /// </summary>
    Dictionary<string, string> ModelPreposition = new Dictionary<string, string>()
    {
        {"性格","和"},
        {"年龄","比"},
    };
    #endregion

    #region 关系行为库
    /// <summary>
    /// Names of every clip under Voice/voiceLogic/names, filled in Awake; the same strings are
    /// later used to load each name's audio, so a name is only usable if its clips exist.
    /// </summary>
    List<string> names;
    /// <summary>
    /// The four relations a clue can carry, drawn at random in CreateQuestion.
    /// </summary>
    List<string> relationList;
    /// <summary>
    /// Clues of the current puzzle, each a three-item list [name0, name1, relation] in the order
    /// they are read aloud.
    /// </summary>
    List<List<string>> AllQuestions;
    /// <summary>
    /// 一个<名字list>就是一个大的关系,要判断是否在一个集合当中,可以用其中id为0的比较.
    /// 在一个就添加进去.在比较的时候就只关注比较的应该是谁,而不是去关注对方.
    /// </summary>
    List<List<string>> ALLRelationList;
    /// <summary>
    /// 第一次,看一下各自字典在不在,在的话看看是否是true或者false,分别添加.一样就添加,反之不添加.
    /// </summary>
    List<Dictionary<string, bool>> ALLopsList;
    #endregion
    
    #region ELO与难度部分
    /// <summary>
    /// Number of clues per puzzle, at least 1.
    /// </summary>
    int level;//当前的难度
    /// <summary>
    /// Player rating; read in Awake, changed and saved by eloUpDeal and eloDownDeal.
    /// </summary>
    int elo;
    /// <summary>
    /// Time.time of the last one-second countdown tick.
    /// </summary>
    float timeCount;
    /// <summary>
    /// Full time limit of a puzzle in seconds, fixed in Awake.
    /// </summary>
    float AllTime;
    /// <summary>
    /// Seconds left; reset to AllTime by gameInit and decreased by 1 per tick in Update.
    /// </summary>
    public float currentTime;
    #endregion
    
    #region 计算时间逻辑部分
    /// <summary>
    /// Set once the countdown reaches zero, so Update reports the timeout only once and Answer
    /// ignores later clicks.
    /// </summary>
    public bool overTime;
    /// <summary>
    /// True only while the player may answer: set after the question is shown and cleared by Answer
    /// or gameInit.
    /// </summary>
    public bool CountTimeStart;
    #endregion
    /// <summary>
    /// Expected answer to the current question: true when the question was built from a stored
    /// fact, false when built to be denied.
    /// </summary>
    public bool RightAnswer;
    
    /// <summary>
    /// Clips of the clue being read, filled by MakeQuestion; GameStart reads their lengths to time
    /// the subtitles.
    /// </summary>
    private List<AudioClip> audioClips;

    // Use this for initialization
    void Awake()
    {
        // The three fact stores start empty; DicInit clears them again before each puzzle.
        ALLopsList = new List<Dictionary<string, bool>>();
        ALLRelationList = new List<List<string>>();
        relationList = new List<string>(){"大","小","相似","相反"};
        ad = GetComponent<AudioSource>();
       
        names = new List<string>();
        // Each clip's file name is taken as a player-facing name, so adding a clip to this folder
        // adds a name.
        foreach(AudioClip ac in Resources.LoadAll<AudioClip>("Voice/voiceLogic/names/"))
            names.Add(ac.name);//所有的名字
        
        // Level is elo / 100 with integer division, floored at 1. Example: elo 250 gives level 2
        // and AllTime = 5 * 2^1.2 + 10, about 21.5 seconds; any elo below 200 gives level 1 and 15
        // seconds.
        elo = GameManager.GetElo("VoiceLogicRank");
        int temp = elo/100;
        level = temp > 0 ? temp : 1;
        AllTime = 5 * Mathf.Pow(level,1.2f) + 10;
        currentTime = AllTime;
        
        AllQuestions = new List<List<string>>();
    }
    
    
    void Start()
    {
        // Without the guide, the puzzle starts at once and VL_guide_over is set so Update runs the
        // timer. With the guide, the puzzle waits for the guide to finish.
        if (!GameManager.isGuiding)
        {
            VL_guide_over = true;
            DoNext();
        }
        else
        {
            // AfterGuide must be started before StartToGuide so it is already waiting on
            // VL_guide_over when the guide begins.
            StartCoroutine(AfterGuide());
            StartToGuide();
        }
        
    }
    

    #region 教学部分
    public bool VL_guide_over;
    IEnumerator AfterGuide()
    {
        // Only Start sets VL_guide_over in this class, and not on this path, so this wait ends
        // when another object sets the public field.
        yield return new WaitUntil(WaitForguideEnd);
        GuideHide();
        DoNext();
    }
    /// <summary>
    /// 教程当中隐藏什么
    /// </summary>
    public void GuideHide()
    {
        // Hides the guide button and the mask that OpenGuideUI showed, before the first puzzle
        // starts.
        GameManager.Hide(GameObject.Find("教程按钮"));
        GameManager.Hide(GameObject.Find("Canvas/Mask"));

    }
    

    private void DicInit()
    {
        // Starts each puzzle with empty clue, chain and group stores, so facts never carry over
        // from the previous puzzle.
        AllQuestions = new List<List<string>>();
        ALLRelationList = new List<List<string>>();
        ALLopsList = new List<Dictionary<string, bool>>();
    }
    
    #endregion
    
    void DoNext()
    {
        // Single entry point for starting a puzzle, used by Start and by AfterGuide.
        CreateQuestion();

    }
    #region 生成问题算法
    void CreateQuestion()
    {
        // gameInit hides the answer UI and resets the timer before new clues are drawn. hidAsk
        // moves the face off screen; it must be paired with the showAsk of the previous puzzle,
        // since each call shifts the position by 2000.
        gameInit();
        GameManager.Show(GameObject.Find("Canvas/QuestionContent"));
        slid = GameObject.FindGameObjectWithTag("血条").GetComponent<Slider>();

        hidAsk();

        // Each pass adds one clue. A rejected draw decrements i and continues, so the loop ends
        // only after `level` clues are kept, and keeps redrawing while none can be accepted.
        for (int i = 0; i < level; i++)
        {
            //利用2个随机数让它们不同
            List<string>temp = Shuffle(names, 2);
            foreach (string st in temp)
                print(st + "生成的东西");
            //随机带关系
            string s3 = relationList[Random.Range(0, relationList.Count)];
            temp.Add(s3);
            
            foreach (var s in temp)
            {
                print(s + "    list生成!");
            }
            //如果有,就执行判断,如果不是那就继续循环
            if (AllQuestions.Count > 0)
            {
                bool isHaveOne = false;
                foreach (var question in AllQuestions)
                {
                    bool isSame = true;
                    // Exact repeats only: items are compared position by position, so the same
                    // pair in the other order or with another relation passes here and is caught
                    // by ListHasThey.
                    for (int j = 0; j < question.Count; j++)
                    {
                        if (question[j] != temp[j])
                        {
                            isSame = false;
                            break;
                        }
                    }

                    if (isSame)
                    {
                        isHaveOne = true;
                        break;
                    }
                }

                if (isHaveOne)
                {
                    i--;
                    continue;
                }
            }

            //只有有的时候才会继续判断.没有可以直接跳到下一步
            if (ListHasThey(temp))
            {
                // The pair is already linked by earlier clues. An age clue is kept only when it
                // agrees with the stored chain order (it restates a known fact). A personality
                // clue is redrawn when both names already share a group.
                if (temp[2] == "大" || temp[2] == "小")
                {
                    //比较数
                    if (CheckDataBigInALLlist(temp) == CheckDataBig(temp[2]))
                    {
                        //该问题能存在,是有用的
                    }
                    else
                    {
                        //不是有用的,继续循环
                        i--;
                        // Rejects an age clue whose direction disagrees with the chain, since
                        // keeping it would make the clues contradict each other.
                        continue;
                    }
                }
                else//比较性格
                {
                    //判断是否重复
                    if (OpsHasThey(temp))
                    {
                        // Both names are already in one personality group, so this clue would add
                        // nothing; draw again.
                        i--;
                        continue;
                        //重新随机(因为性格比较随机无价值性很大!)
                        
                    }
                    else//没重复,执行加入集合算法!
                    {
                        //嘴不一样可以出这个题.跳出这个循环,进行生成;


                    }

                    //这个问题有价值就存放进去
                }
            }
            
            
            // Only accepted clues reach this point. Each is stored both as a clue and as a fact,
            // in a chain for age or a group for personality.
            AllQuestions.Add(temp);

            if(temp[2] == "大" || temp[2]=="小")
                SaveComparThey(temp);
            else
            {
                SaveOpsThey(temp);
           }
            
            //处理好一个,就够下一个问题
        }

        // Debug output of the chains, groups and clues; it has no effect on the game.
        foreach (var relationList in ALLRelationList)
        {   
            print(" ");
            foreach (var temp in relationList)
            {
                print(temp);
            }
        }
        foreach (var dict in ALLopsList)
        {
            print(" ");
            foreach (var keyValuePair in dict)
            {
                print(keyValuePair.Key + "  " + keyValuePair.Value);
            }
        }
        
        foreach (var question in AllQuestions)
        {
            foreach (var s in question)
            {
                print(s + "   最后");
            }
        }
        // Playback and the final question run as a coroutine so they can wait for each clip.
        StartCoroutine(GameStart());
    }

    private IEnumerator GameStart()
    {
        // A random intro clip plays first; the fixed 2 second wait lets it finish before the first
        // clue.
        VoiceAnnounceBefore();
        yield return new WaitForSeconds(2f);
        for (int i = 0; i < AllQuestions.Count; i++)
        {
            // MakeQuestion's coroutine runs up to its first wait before returning, so
            // audioClips[0] already exists here. The later lengths are read after the same waits
            // the coroutine uses, once it has added the next clip.
            MakeQuestion(AllQuestions[i][0], AllQuestions[i][1], AllQuestions[i][2]);
            yield return new WaitForSeconds(audioClips[0].length);
            // Subtitle stages 1 to 4 follow the four clips, each revealing one more piece of the
            // sentence.
            showText(AllQuestions,1);
            yield return new WaitForSeconds(audioClips[1].length);
            showText(AllQuestions,2);
            yield return new WaitForSeconds(audioClips[2].length);
            showText(AllQuestions,3);
            yield return new WaitForSeconds(audioClips[3].length);
            showText(AllQuestions,4);
            // Pause between clues.
            yield return new WaitForSeconds(1.5f);
        }
        
        
        //提示,玩家回答
        showSomeThing();
        
        //随机问题,知道是第几种.
        CountTimeStart = true;
        // The countdown starts only after all clues and the prompt are shown, measured from this
        // moment.
        timeCount = Time.time;
        Text textQuestion = GameObject.FindGameObjectWithTag("question").GetComponent<Text>();
        string text = "";//最后问什么的text;
        // Chooses whether the question is built so the correct answer is yes (RightAnswer true) or
        // no (false).
        if (GameManager.CreateRandom(50))
        {
            //产生正确的问题.
            RightAnswer = true;
            while (true)
            {
                // When only age chains exist, a question is taken from a chain directly. When only
                // groups exist, it is taken from a group. Otherwise askRelation and askOps are
                // chosen with weights that favour the more common kind. A failed check loops to a
                // new random draw.
                if (ALLRelationList.Count != 0 && ALLopsList.Count == 0)
                {
                    //随机获取一个随机数
                    int whichRela = Random.Range(0, ALLRelationList.Count);
                    int count = ALLRelationList[whichRela].Count;
                    // Positions 0..count-1 are turned into strings so Shuffle, which only takes
                    // strings, can pick two distinct positions. Every stored chain and group has
                    // at least two entries, so two can always be picked.
                    List<string> strList = new List<int>(Enumerable.Range(0, count))
                        .ConvertAll(x => x.ToString());
                    List<string> shuffled = Shuffle(strList, 2);
                    int a = int.Parse(shuffled[0]);
                    int b = int.Parse(shuffled[1]);
                    List<string> tempRel = ALLRelationList[whichRela];
                    // In a chain a higher index means older. Example: chain [X, Y, Z], a = 2, b =
                    // 0: the first form asks "Z比X年龄大吗?" and the second "X比Z年龄小吗?". Both are true.
                    if (checkIsRelation(tempRel[a], tempRel[b]))
                    {
                        if(GameManager.CreateRandom(50)){
                            if (a > b)
                                text = tempRel[a] + "比" + tempRel[b] + "年龄大吗?";
                            else
                                text = tempRel[b] + "比" + tempRel[a] + "年龄大吗?";

                        }
                        else
                        {
                            if (a > b)
                                text = tempRel[b] + "比" + tempRel[a] + "年龄小吗?";
                            else
                                text = tempRel[a] + "比" + tempRel[b] + "年龄小吗?";
                        }
                        break;
                    }
                    
                }
                else if (ALLRelationList.Count == 0 && ALLopsList.Count != 0)
                {
                    int whichOps = Random.Range(0, ALLopsList.Count);
                    int count = ALLopsList[whichOps].Count;
                    List<string> strList = new List<int>(Enumerable.Range(0, count))
                        .ConvertAll(x => x.ToString());
                    List<string> shuffled = Shuffle(strList, 2);
                    int a = int.Parse(shuffled[0]);
                    int b = int.Parse(shuffled[1]);
                    Dictionary<string, bool> tempOps = ALLopsList[whichOps];
                    bool ansOne = tempOps.ElementAt(a).Value;
                    string keyOne = tempOps.ElementAt(a).Key;
                    bool ansTwo = tempOps.ElementAt(b).Value;
                    string keyTwo = tempOps.ElementAt(b).Key;
                    if (checkIsOps(keyOne,keyTwo))
                    {
                        // Equal stored values mean the two names are alike, so the question names
                        // whichever relation actually holds and the correct answer is yes.
                        if(ansOne == ansTwo)
                        {
                            text = keyOne + "和" + keyTwo + "性格相似吗?";
                        }
                        else
                        {
                            text = keyOne + "和" + keyTwo + "性格相反吗?";

                        }
                        break;
                    }
                    
                }
                else if (ALLRelationList.Count > ALLopsList.Count)
                {
                    //随机来选择输出比较关系还是比较性格
                    if (GameManager.CreateRandom(80))
                    {
                        if(askRelation(ref text))
                            break;
                        //无事发生,继续输出另外一条!
                    }
                    else
                    {
                        if(askOps(ref text))
                            break;
                    }
                }
                else if (ALLRelationList.Count == ALLopsList.Count)
                {
                    //随机获取一种
                    if (GameManager.CreateRandom(50))
                    {
                        if(askRelation(ref text))
                            break;
                    }
                    else
                    {
                        if(askOps(ref text))
                            break;
                    }
                }
                else //s.Count < ops.Count
                {
                    // Fewer chains than groups: personality questions are favoured, with only
                    // CreateRandom(20) choosing age.
                    if (GameManager.CreateRandom(20))
                    {
                        if(askRelation(ref text))
                            break;
                    }
                    else
                    {
                        if(askOps(ref text))
                            break;
                    }
                    
                }
            }
        }
        else//问错误答案.
        {
            print("问错误答案!");
            RightAnswer = false;
            // Distinct names that appear in any clue, so the false question only uses names the
            // player heard.
            List<string> allNames = new List<string>();
            foreach (var question in AllQuestions)
            {
                if (!allNames.Contains(question[0]))
                {
                    allNames.Add(question[0]);
                }
                if (!allNames.Contains(question[1]))
                {
                    allNames.Add(question[1]);
                }
            }

            while (true)
            {
                List<string> shuff = Shuffle(allNames, 2);
                bool res;
                // res is the truth of the built question. The loop keeps only a question whose
                // answer is no; a failed check returns res true with empty text, which also forces
                // a retry.
                text = RandomQuestion(shuff, out res);//带出是否是对的空名
                if(!res)
                    break;
                else
                    print("没找到错误答案!");
            }
        }
        
        // The finished question is shown in cyan in the "question" text.
        textQuestion.color = Color.cyan;
        textQuestion.text = text;
    }


    /// <summary>
    /// 判断是否是只有性格的话题
    /// </summary>
    /// <param name="name1"></param>
    /// <param name="name2"></param>
    /// <returns></returns>
    private bool checkIsOps(string name1, string name2)
    {
        // Returns false when some clue already names both people and any group has more than two
        // members. This steers questions toward pairs the player must infer. It returns true when
        // no clue names both, or when every group has two members.
        bool res = true;
        foreach (var s in AllQuestions)
        {
            if (s.Contains(name1) && s.Contains(name2))
            {
                foreach (var dict in ALLopsList)
                {
                    if (dict.Count > 2)
                    {
                        res = false;
                    }
                }
            }
        }

        return res;
    }
    /// <summary>
    /// 判断是否是只有关系的话题`
    /// </summary>
    /// <param name="name1"></param>
    /// <param name="name2"></param>
    /// <returns></returns>
    private bool checkIsRelation(string name1, string name2)
    {
        // Returns false when some clue names both people and some chain longer than two still
        // holds a pair that no clue names together. This prefers inferred pairs while any exist,
        // and otherwise allows directly stated ones.
        bool res = true;
        foreach (var s in AllQuestions)
        {
            if (s.Contains(name1) && s.Contains(name2))
            {
                foreach (var rela in ALLRelationList)
                {
                    //链里还有没直接说过的两个人,才不问说过的
                    if (rela.Count > 2 && rela.Exists(x => rela.Exists(y => x != y && !AllQuestions.Exists(q => q.Contains(x) && q.Contains(y)))))
                    {
                        res = false;
                    }
                }
            }
        }
        return res;
    }
    
    

    /// <summary>
    /// 把一些东西都隐藏了
    /// </summary>
    private void hideSomeThing()
    {
        // Clears the previous question text and hides the hint (only for elo below 50), the answer
        // buttons and the countdown bar while clues play.
        GameObject.FindGameObjectWithTag("question").GetComponent<Text>().text = "";
        

        if (elo < 50)
        {
            GameManager.Hide(GameObject.Find("提示"));
        }
        
        //选择按钮隐藏
        GameObject[] vls = GameObject.FindGameObjectsWithTag("语音的选择按钮");
        foreach (GameObject go in vls)
        {
            GameManager.Hide(go);//隐藏
        }
        
        //血条
        GameManager.Hide(GameObject.FindGameObjectWithTag("血条"));


    }
    private void showSomeThing()
    {
        // showAsk runs first so the hint text is built before the subtitle object is turned off.
        // The subtitle object is deactivated here and reactivated in gameInit.
        showAsk();
        GameObject.Find("同步文字").SetActive(false);
        GameObject[] vls = GameObject.FindGameObjectsWithTag("语音的选择按钮");
        GameManager.SoundsShow(ad, Resources.Load<AudioClip>("Voice/voiceLogic/other/请回答"));
        foreach (GameObject go in vls)
        {
            GameManager.Show(go);
        }
        
        
        GameManager.Show(GameObject.FindGameObjectWithTag("血条"));
    }
    #region 随机算法是否正确
    bool askRelation(ref string questionText)
    {
        // Picks a random chain and two distinct positions in it, and writes a question that is
        // true by the chain order. It returns false without touching questionText when
        // checkIsRelation rejects the pair.
        int number = ALLRelationList.Count;
        int whichRela = Random.Range(0, number);
        int count = ALLRelationList[whichRela].Count;
        List<string> strList = new List<int>(Enumerable.Range(0, count))
            .ConvertAll(x => x.ToString());
        List<string> shuffled = Shuffle(strList, 2);
        int a = int.Parse(shuffled[0]);
        int b = int.Parse(shuffled[1]);
        
        List<string> tempRel = ALLRelationList[whichRela];
        
        //判断是否有这个值,有的话才会继续比较,否则继续生成,判断是否有问题!(如果内存溢出,就是说明下面所有的比较关系里面就没有比较支持能生成的题目)
        if (!checkIsRelation(tempRel[a], tempRel[b]))
        {
            //有问题
            return false;
        }
        //can和which一样,问答案是对的就执行这里
        if (GameManager.CreateRandom(50))
        {
            // Same ordering as in GameStart: the name with the higher index is older, so the 大
            // form puts it first and the 小 form puts it second.
            if (a > b)
                questionText = tempRel[a] + "比" + tempRel[b] + "年龄大吗?";
            else
                questionText = tempRel[b] + "比" + tempRel[a] + "年龄大吗?";

        }
        else
        {
            if (a > b)
                questionText =tempRel[b] + "比" + tempRel[a] + "年龄小吗?";
            else
                questionText = tempRel[a] + "比" + tempRel[b] + "年龄小吗?";
        }

        return true;
    }
    bool askOps(ref string questionText)
    {
        // Picks a random group and two distinct entries. It returns false when checkIsOps rejects
        // them; otherwise it writes the relation that holds, so the correct answer is yes.
        int packageNumber = ALLopsList.Count;
        int whichOps = Random.Range(0, packageNumber);
        int number2 = ALLopsList[whichOps].Count;
        List<string> strList = new List<int>(Enumerable.Range(0, number2))
            .ConvertAll(x => x.ToString());
        List<string> shuffled = Shuffle(strList, 2);
        int a = int.Parse(shuffled[0]);
        int b = int.Parse(shuffled[1]);

        // ElementAt walks the dictionary's enumeration order; any two distinct entries will do,
        // since only the equality of their values matters.
        bool ansOne = ALLopsList[whichOps].ElementAt(a).Value;
        string keyOne = ALLopsList[whichOps].ElementAt(a).Key;
        bool ansTwo = ALLopsList[whichOps].ElementAt(b).Value;
        string keyTwo = ALLopsList[whichOps].ElementAt(b).Key;
        
        
        //判断是否有这个值,有的话才会继续比较,否则继续生成,判断是否有问题!(如果内存溢出,就是说明下面所有的比较关系里面就没有比较支持能生成的题目)
        if (!checkIsOps(keyOne, keyTwo))
        {
            //有问题
            return false;
        }
        //can和which一样,问答案是对的就执行这里
        if (ansOne == ansTwo)
        {
            questionText = keyOne + "和" + keyTwo + "性格相似吗?";
        }
        else
        {
            questionText = keyOne + "和" + keyTwo + "性格相反吗?";
        }
        return true;
    }
    #endregion
    
    
    /// <summary>
    /// 读16道题目前播放的第一个声音库!
    /// </summary>
    private void VoiceAnnounceBefore()
    {
        // All clips in the folder are loaded on each call and one is played at random; the folder
        // must hold at least one clip.
        AudioClip[] voices = Resources.LoadAll<AudioClip>("Voice/voiceLogic/other/VLAnnounceBefore");
        GameManager.SoundsShow(ad, voices[Random.Range(0, voices.Length)]);

    }
    
    
    
    
    /// <summary>
    /// 当你发音读完之后显示的文字,同步问话
    /// </summary>
    /// <param name="AllQ"></param>
    /// <param name="num">显示全看名字</param>
    private void showText(List<List<string>> AllQ , int num)
    {
        // Subtitles appear only for players with elo below 100.
        if(elo >= 100)
            return;
        // The pieces are taken from AllQ[0]: name0, joining word, name1 plus 的, attribute,
        // relation. num 1, 2, 3 and 4 or more show 1, 2, 4 and all 5 of them.
        string s1 = AllQ[0][0];
        string s2 = ModelPreposition[RelationModel[AllQ[0][2]]];
        string s3 = AllQ[0][1] + "的";
        string s4 = RelationModel[AllQ[0][2]];
        string s5 = AllQ[0][2];
        string toWrite = "";
        switch (num)
        {
            case 1:
                toWrite = s1;
                break;
            case 2:
                toWrite = s1 + s2;
                break;
            case 3:
                toWrite = s1 + s2 + s3 + s4;
                break;
            default:
                toWrite = s1 + s2 + s3 + s4 + s5;
                break;

        }

        GameObject.Find("同步文字").GetComponent<Text>().text = toWrite;
    }
    
    private bool WaitForguideEnd()
    {
        // Predicate polled each frame by WaitUntil in AfterGuide.
        if (VL_guide_over)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 进行新手引导,
    /// </summary>
    private void StartToGuide()
    {
        // Shows the mask, then hands control to the guide component; the scene must contain a
        // VoiceLogicGuide.
        OpenGuideUI();
        FindObjectOfType<VoiceLogicGuide>().DealGuide();
    }
    
    
    private void OpenGuideUI()
    {
        GameManager.Show(GameObject.Find("Canvas/Mask"));
    }
    
    

    /// <summary>
    /// 依次播放一道题目的语音片段
    /// </summary>
    /// <param name="name0"></param>
    /// <param name="name1"></param>
    /// <param name="relation"></param>
    public void MakeQuestion(string name0, string name1, string relation)
    {
        // PlayClips refills audioClips and plays four fragments in order: name0, the joining word,
        // name1's attribute clip, then the relation. It waits for each clip except the last.
        StartCoroutine(PlayClips());
        IEnumerator PlayClips()
        {
            //添加进去所有的音乐的声音文件!
            audioClips = new List<AudioClip>();
            

            // Loads the clip named after the first name from the names folder.
            ac = AudioC("name", (name0));
            audioClips.Add(ac);
            GameManager.SoundsShow(ad, ac);
            yield return new WaitForSeconds(ac.length);

            // RelationPre gives 0 for age and 1 for personality, so the clip is 比 or 和. Index 2 is
            // never reached this way.
            ac = AudioC("preposition", prepositionArr(RelationPre[relation]));
            audioClips.Add(ac);
            GameManager.SoundsShow(ad, ac);
            yield return new WaitForSeconds(ac.length);

            // Loads the clip for name1 joined by 的 to the attribute from RelationModel, for
            // example name1的年龄 for an age clue.
            ac = AudioC("name_attribute", (name1), RelationModel[relation]);
            audioClips.Add(ac);
            GameManager.SoundsShow(ad, ac);
            yield return new WaitForSeconds(ac.length);


            // The relation clip is played without waiting; GameStart waits for its length itself.
            ac = AudioC("relation", (relation));
            audioClips.Add(ac);
            GameManager.SoundsShow(ad, ac);
        }
    }
    

    /// <summary>
    /// True for the age relations 大 and 小, false for 相似 and 相反; an unknown relation throws, since
    /// it is not a key of RelationPre.
    /// </summary>
    public bool SelectModel(string relation){
        //选择关系的方式
        return RelationPre[relation] == 0;
    }
    /// <summary>
    /// Index 0 gives 比, 1 gives 和, 2 gives 与; any other index throws IndexOutOfRangeException.
    /// </summary>
    public string prepositionArr(int i)
    {
        string[] arr = new string[] {"比", "和", "与"};
        return arr[i];
    }
    /// <summary>
    /// Builds a Resources path from the fragment type. name_attribute joins name, 的 and str. An
    /// unknown type returns null, and Resources.Load also gives null when no clip exists at the
    /// path.
    /// </summary>
    public AudioClip AudioC(string type, string name, string str = "")//碎片的声音,名字,属性,(关系被特殊处理)
    {
        switch (type)
        {
            case "name":
                return Resources.Load<AudioClip>("Voice/voiceLogic/names/" + name);
            case "preposition":
                return Resources.Load<AudioClip>("Voice/voiceLogic/preposition/" + name);
            case "relation":
                return Resources.Load<AudioClip>("Voice/voiceLogic/relation/" + name);
            case "name_attribute":
                return Resources.Load<AudioClip>("Voice/voiceLogic/name_attribute/" + name + "的" + str);
            default:
                return null;
        }
    }

    /// <summary>
    /// 选择几个东西
    /// </summary>
    /// <returns></returns>
    public List<string> Shuffle(List<string> arr, int length)
    {
        // Each position i is swapped with a random position from i to the end, which randomises
        // the whole list in place. The caller's list is changed, and the first `length` entries
        // are returned as a new list. GetRange throws when `length` exceeds the count.
        for (int i = 0; i < arr.Count; i++)
        {
            int tmp = Random.Range(i, arr.Count);
            string t = arr[i];
            arr[i] = arr[tmp];
            arr[tmp] = t;
        }

        return arr.GetRange(0, length);
    }
    
    
    /// <summary>
    /// Writes a question about li[0] and li[1] and reports its truth in res. Empty text with res
    /// true means the pair failed checkIsRelation or checkIsOps, and the caller draws again. The
    /// weights follow the same count comparison as in GameStart.
    /// </summary>
    public string RandomQuestion(List<string> li,out bool res)
    {
        //进行随即思考
        //只有关系被检测出来才会使用.
        if (ALLRelationList.Count > ALLopsList.Count)
        {
            // The chain check gates both kinds here; after it passes, CreateRandom(95) chooses an
            // age question.
            if (checkIsRelation(li[0], li[1]))
            {
                if (GameManager.CreateRandom(95))
                {
                    if (GameManager.CreateRandom(50))
                    {
                        // res is true only if some chain places li[0] above li[1]. It is also
                        // false when no chain holds both names, so an unlinked pair counts as a
                        // no.
                        res = CheckAnswerByRela(li[0], li[1]);
                        return li[0] + "比" + li[1] + "年龄大吗?";
                    }
                    else
                    {
                        // Arguments are swapped: li[0] is younger exactly when li[1] stands higher
                        // in a chain.
                        res = CheckAnswerByRela(li[1], li[0]);
                        return li[0] + "比" + li[1] + "年龄小吗?";
                    }

                }
                else
                {
                    if (GameManager.CreateRandom(50))
                    {
                        res = CheckAnswerByOps(li, "same");
                        return li[0] + "和" + li[1] + "性格相似吗?";
                    }
                    else
                    {
                        res = CheckAnswerByOps(li, "ops");
                        return li[0] + "和" + li[1] + "性格相反吗?";
                    }
                }
            }
            else
            {
                // Rejected pair: res true tells GameStart's loop to draw again.
                res = true;
                return "";
            }
            
            
        }
        // Equal counts: age or personality is chosen first, and then only that kind's check
        // decides.
        if (ALLRelationList.Count == ALLopsList.Count)
        {
            if (GameManager.CreateRandom(50))
            {
                if (checkIsRelation(li[0], li[1]))
                {
                    if (GameManager.CreateRandom(50))
                    {
                        res = CheckAnswerByRela(li[0], li[1]);
                        return li[0] + "比" + li[1] + "年龄大吗?";
                    }
                    else
                    {
                        res = CheckAnswerByRela(li[1], li[0]);
                        return li[0] + "比" + li[1] + "年龄小吗?";
                    }
                }
                else
                {
                    res = true;
                    return "";
                }
            }
            else
            {
                if (checkIsOps(li[0], li[1]))
                {
                    if (GameManager.CreateRandom(50))
                    {
                        
                        res = CheckAnswerByOps(li, "same");
                        return li[0] + "和" + li[1] + "性格相似吗?";
                    }
                    else
                    {
                        res = CheckAnswerByOps(li, "ops");
                        return li[0] + "和" + li[1] + "性格相反吗?";
                    }
                }
                else
                {
                    res = true;
                    return "";
                }
            }
        }
        //只有支持被检测出来才会调用
        if (GameManager.CreateRandom(5))
        {
            // With fewer chains than groups, a rare age question is asked without checkIsRelation;
            // its res is still computed from the chains.
            if (GameManager.CreateRandom(50))
            {
                res = CheckAnswerByRela(li[0], li[1]);
                return li[0] + "比" + li[1] + "年龄大吗?";
            }
            else
            {
                res = CheckAnswerByRela(li[1], li[0]);
                return li[0] + "比" + li[1] + "年龄小吗?";
            }
        }

        // Otherwise a personality question, gated by checkIsOps.
        if (checkIsOps(li[0], li[1]))
        {
            if (GameManager.CreateRandom(50))
            {
                res = CheckAnswerByOps(li, "same");
                return li[0] + "和" + li[1] + "性格相似吗?";
            }
            else
            {
                res = CheckAnswerByOps(li, "ops");
                return li[0] + "和" + li[1] + "性格相反吗?";
            }
        }
        else
        {
            res = true;
            return "";
        }


    }

    #endregion
    /// <summary>
    /// 显示思考和让玩家回答问话
    /// </summary>
    public void showAsk()
    {
        // Switches the background to the thinking image and, below elo 50, fills the hint with the
        // first clue's sentence.
        GameObject.Find("Canvas/BG").GetComponent<Image>().sprite = Resources.Load<Sprite>("Graphic/voiceLogic/思考");
        GameObject face = GameObject.FindGameObjectWithTag("ask");
        if (elo < 50)
        {
            GameObject HelpObj = GameObject.Find("提示");
            GameManager.Show(HelpObj);
            HelpObj.transform.GetChild(0).GetComponent<Text>().text = GetReadText();
        }

        // Moving the face +2000 on x brings it back on screen; hidAsk moves it -2000, so the two
        // calls must alternate.
        var pos = face.transform.localPosition;
        pos.x += 2000;
        face.transform.localPosition = pos;
    }

    private string GetReadText()
    {
        // The hint restates the first clue, for example name0 比 name1 的 年龄 大; it reads
        // AllQuestions[0], so there must be at least one clue.
        string name0 = AllQuestions[0][0];
        string name1 = AllQuestions[0][1];
        string relation = AllQuestions[0][2];
        string model = RelationModel[AllQuestions[0][2]];
        string preposition = ModelPreposition[model];
        return name0 + preposition + name1 + "的" + model + relation;
    }

    /// <summary>
    /// 隐藏思考和让玩家回答问话
    /// </summary>
    public void hidAsk()
    {
        // Offsets the face by -2000 on x to hide it; see showAsk.
        GameObject face = GameObject.FindGameObjectWithTag("ask");
        var pos = face.transform.localPosition;
        pos.x -= 2000;
        face.transform.localPosition = pos;
    }
    
    #region 不断倒数计时
    void Update()
    {
        // The timer runs only after the guide is over and while CountTimeStart is set.
        if (VL_guide_over)
        {
            if (CountTimeStart)
            {
                // Ticks in whole seconds. Example: AllTime 15 lowers the bar by 1/15 each second,
                // and the timeout fires after 15 ticks.
                if (Time.time - timeCount >= 1)
                {
                    timeCount = Time.time;
                    currentTime--;
                    slid.value = currentTime / AllTime;
                }
            }
            // overTime makes this fire once; Finished("错误") then plays the timeout clip instead of
            // the wrong-answer clip.
            if (!overTime && currentTime <= 0)
            {
                overTime = true;
                Finished("错误");
            }
        }
    
    }        

    #endregion


    /// <summary>
    /// 游戏开始前的初始化
    /// </summary>
    void gameInit()
    {
        // Resets stores and UI for a new puzzle. It is called by CreateQuestion and also by
        // StartSecondGame just before it.
        DicInit();
        hideSomeThing();
        GameObject.Find("Canvas/BG").GetComponent<Image>().sprite =
            Resources.Load<Sprite>("Graphic/voiceLogic/侦探");
        FindObjectOfType<fade_in_out>().UI_fade_in();

        // transform.Find is used because the subtitle object may be inactive after showSomeThing,
        // and GameObject.Find only finds active objects.
        GameObject go = GameObject.Find("Canvas/QuestionContent").transform.Find("同步文字").gameObject;
        go.SetActive(true);
        go.GetComponent<Text>().text = "";//清空问的内容

        // Stops and refills the timer, so the second puzzle of a round gets the full AllTime.
        CountTimeStart = false;
        overTime = false;
        currentTime = AllTime;
    }
    
    /// <summary>
    /// Shows the result prefab named by str (正确 or 错误) at the "finish" object for 1.5 seconds. A
    /// wrong answer ends the round with an ELO drop. A first correct answer starts a second puzzle,
    /// and a second one ends the round with an ELO gain.
    /// </summary>
    public void Finished(string str)
    {
        //如果成功,+ elo;如果失败,- elo;
        print("结束时候开始的elo" + elo);
        FindObjectOfType<fade_in_out>().UI_fade_out();
        GameObject go = GameObject.Find("finish");
        GameObject g = Instantiate(Resources.Load<GameObject>("Prefabs/voiceLogic/" + str), go.transform.position,
            Quaternion.identity);
        Destroy(g, 1.5f);

        if (str == "错误")
        {
            //声音现制
            if (overTime)
            {
                GameManager.SoundsShow(ad, Resources.Load<AudioClip>("Voice/voiceLogic/other/没时间了"));
            }
            else
            {
                GameManager.SoundsShow(ad, Resources.Load<AudioClip>("Voice/voiceLogic/other/cuo"));
            }
            StartCoroutine(PlayTease());
            // times = -1 marks the round as lost, so a later 正确 call cannot count toward the two
            // wins.
            times = -1;
            eloDownDeal();
            DealEnd();
        }
        else 
        {
            // times starts at 0 as a field default; only two correct answers in a row without a
            // wrong one give the ELO gain.
            if (times != -1)
            {
                times++;

                if (times == 1)
                {
                    print("第一次正确");
                    StartCoroutine(StartSecondGame());
                }
                if (times == 2)
                {
                    print("结束");
                    DealEnd();
                    eloUpDeal();
                    
                }
                    
            }
        }
        
    }

    /// <summary>
    /// 选择按钮:回答是或否,和 RightAnswer 一样就是正确
    /// </summary>
    public void Answer(bool yes)
    {
        // Clicks count only while the countdown runs. Clearing CountTimeStart first makes a second
        // click do nothing.
        if (!CountTimeStart || overTime)
            return;
        CountTimeStart = false;
        Finished(yes == RightAnswer ? "正确" : "错误");
    }

    /// <summary>
    /// 第一次游戏后进入的游戏
    /// </summary>
    /// <returns></returns>
    IEnumerator StartSecondGame()
    {
        print("第二次游戏开始!");
        yield return new WaitForSeconds(2);
        // After a 2 second pause, the same level and time limit are used again, since elo is only
        // updated when the round ends.
        gameInit();
        CreateQuestion();
    }

    private void DealEnd()
    {
        // Scene change is delayed in a coroutine so result sounds can play first.
        StartCoroutine(NextRankGame());
    }


    IEnumerator PlayTease()
    {
        // After a wrong answer, a teasing clip may follow one second later, when CreateRandom(30)
        // is true.
        yield return new WaitForSeconds(1);
        if (GameManager.CreateRandom(30))
        {
            GameManager.SoundsShow(ad, Resources.Load<AudioClip>("Voice/voiceLogic/other/看我难倒你"));
        }
    }
    
    IEnumerator NextRankGame()
    {
        yield return new WaitForSeconds(1);
        // With no ranked games left, the flag is written, the finish panel shows for 2 seconds and
        // DanShow loads. Otherwise the next game is popped into CurrentRankGames, and scene0 and
        // then that game's scene are requested.
        if (GameManager.RankGames.Count == 0)
        {
            PlayerPrefs.SetInt("ISFinishRank", 0);
            yield return new WaitForSeconds(1.5f);
            GameManager.SoundsShow(ad, Resources.Load<AudioClip>("Voice/finished"));

            Finish fi = FindObjectOfType<Finish>();
            fi.ShowFinish();
            yield return new WaitForSeconds(2f);
            fi.hidden();
            GameManager.goToTheScene("DanShow");
        }
        else
        {
            yield return new WaitForSeconds(2f);
            GameManager.CurrentRankGames.Add(GameManager.RankGames.Pop());
            GameManager.goToTheScene("scene0");
            GameManager.goToTheScene(GameManager.CurrentRankGames[GameManager.CurrentRankGames.Count-1]);
        }
        
    }
    
    
    /// <summary>
    /// Count of correct answers in the current round; -1 after a wrong answer.
    /// </summary>
    int times;

    private void eloUpDeal()
    {
        // VL_eloSpeed counts correct rounds in a row (PlayerPrefs.GetInt gives 0 when the key is
        // missing). The gain uses the value read before the increment.
        int eloSpeed = PlayerPrefs.GetInt("VL_eloSpeed");
        PlayerPrefs.SetInt("VL_eloSpeed", eloSpeed + 1);
        int cutter = 0;
        // Bonus is eloSpeed * 4 capped at 28 above elo 100, else eloSpeed * 5 capped at 35.
        // Example: elo 80, eloSpeed 3, 9 of 15 seconds left: 15 + 0.6 * 4 = 17.4, rounded to 17,
        // so elo becomes 97.
        if (elo > 100)
        {
            cutter = eloSpeed * 4;
            cutter = cutter > 28 ? 28 : cutter;
        }
        else
        {
            cutter = eloSpeed * 5;
            cutter = cutter > 35 ? 35 : cutter;
        }
        
        GameManager.SoundsShow(ad, Resources.Load<AudioClip>("Voice/voiceLogic/other/duila"));
        // Remaining time adds at most 4 points, and the result is floored at 0.
        elo += Mathf.RoundToInt((currentTime / AllTime) * 4 + cutter);
        elo = elo > 0 ? elo : 0;
        
        PlayerPrefs.SetInt("elo_VoiceLogicRank", elo);
        print(elo + "vl");
    }

    private void eloDownDeal()
    {
        int eloSpeed = PlayerPrefs.GetInt("VL_eloSpeed");
        // A wrong answer divides the streak by 4 with integer division (7 becomes 1) and costs a
        // flat 5 points, floored at 0.
        PlayerPrefs.SetInt("VL_eloSpeed", eloSpeed / 4);
        elo -= 5;
        elo = elo > 0 ? elo : 0;
        PlayerPrefs.SetInt("elo_VoiceLogicRank", elo);
        print(elo + "vl");
    }


    /// <summary>
    /// True when some group holds both names with equal values ("same") or different values
    /// ("ops"). It is false when no group holds both or the condition is any other string.
    /// </summary>
    public bool CheckAnswerByOps(List<string> li, string condition)
    {
        foreach (var dict in ALLopsList)
        {
            if (dict.ContainsKey(li[0]) && dict.ContainsKey(li[1]))
            {
                if (condition == "same")
                {
                    if (dict[li[0]] == dict[li[1]])
                    {
                        return true;
                    }
                }
                else if(condition == "ops")
                {
                    if (dict[li[0]] != dict[li[1]])
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// True when some chain holds both names with li0 at a higher index, meaning li0 is older;
    /// false when no chain holds both in that order.
    /// </summary>
    public bool CheckAnswerByRela(string li0, string li1)
    {
        for (int i = 0; i < ALLRelationList.Count; i++)
        {
            int first = ALLRelationList[i].IndexOf(li0);
            int second = ALLRelationList[i].IndexOf(li1);
            if (first != -1 && second != -1 && first > second)
            {
                return true;
            }
        }
        return false;
    }
    

    /// <summary>
    /// 检测存在性
    /// </summary>
    /// <param name="list"></param>
    /// <returns></returns>
    public bool OpsHasThey(List<string> list)
    {
        // True when any one personality group holds both names; the relation in list[2] is
        // ignored.
        foreach (var dict in ALLopsList)
        {
            if (dict.ContainsKey(list[0]) && dict.ContainsKey(list[1]))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Each chain lists names from youngest to oldest and is a full order of its members. When a
    /// new name attaches inside a chain, its place relative to that chain's other side is unknown.
    /// So a new chain with only the known side is built, and the old chain stays, which lets a name
    /// appear in several chains.
    /// </summary>
    public void SaveComparThey(List<string> list)
    {
        List<string> temp = new List<string>();
        // 大 means list[0] is older, so the new chain is [list[1], list[0]]; 小 gives [list[0],
        // list[1]].
        if (ALLRelationList.Count <= 0)
        {
            if (list[2] == "大")
            {
                temp = listAdd(list[1], list[0]);
            }
            else
            {
                temp =  listAdd(list[0], list[1]);
            }
        }
        else
        {
            int first_index;
            int first_in_ListIndex; 
            int first_in_list_count;
            int second_index;
            int second_in_ListIndex;
            int second_in_list_count;
            
            // Finds which chains hold each name; -1 means the name is in no chain.
            CheckIfIn(list, out first_index, out first_in_ListIndex, out first_in_list_count, out second_index, out second_in_ListIndex, out second_in_list_count);
            if (first_in_ListIndex == -1 && second_in_ListIndex == -1)
            {
                if (list[2] == "大")
                {
                    temp = listAdd(list[1], list[0]);
                }
                else
                {
                    temp =  listAdd(list[0], list[1]);
                }
            }
            else if (first_in_ListIndex != -1 && second_in_ListIndex == -1)
            {
                //分成小的和大的
                if (list[2] == "大")
                {
                    // list[1] is younger than list[0]. If list[0] heads its chain, list[1] becomes
                    // the new head. Otherwise a new chain is built: list[1], list[0], then
                    // everything older than list[0].
                    if (first_index == 0)
                    {
                        ALLRelationList[first_in_ListIndex].Insert(0, list[1]);
                    }
                    else
                    {
                        // Example: chain [X, Y, Z], clue Y 大 W: the new chain is [W, Y, Z], and
                        // [X, Y, Z] stays, since X and W are not ordered.
                        List<string> later = ALLRelationList[first_in_ListIndex]
                            .GetRange(first_index + 1, ALLRelationList[first_in_ListIndex].Count - 1 - first_index);
                        temp = listAdd(list[1], list[0]);
                        temp.AddRange(later);
                    }
                }
                else //(zoom == "小")
                {
                    // list[1] is older than list[0]. If list[0] ends its chain, list[1] is
                    // appended. Otherwise a new chain is built: everything younger than list[0],
                    // then list[0] and list[1].
                    if (first_index == first_in_list_count - 1)
                    {
                        ALLRelationList[first_in_ListIndex].Insert(first_in_list_count, list[1]);
                    }
                    else
                    {
                        List<string> before = ALLRelationList[first_in_ListIndex].GetRange(0, first_index);
                        temp = listAdd(list[0], list[1]);
                        before.AddRange(temp);
                        temp = before;
                    }
                }
            }
            else if (first_in_ListIndex == -1 && second_in_ListIndex != -1)
            {
                if (list[2] == "大")
                {
                    // Only list[1] is known, and list[0] is older than it. If list[1] is last,
                    // list[0] is appended. Otherwise a new chain is built: those younger than
                    // list[1], then list[1] and list[0].
                    if (second_index == second_in_list_count - 1)
                    {
                        ALLRelationList[second_in_ListIndex].Insert(second_in_list_count, list[0]);
                    }
                    else
                    {
                        List<string> after = ALLRelationList[second_in_ListIndex].GetRange(0, second_index);
                        temp = listAdd(list[1], list[0]);
                        after.AddRange(temp);
                        temp = after;
                    }
                }
                else //(zoom == "小")
                {
                    // list[0] is younger than list[1]. If list[1] heads its chain, list[0] is put
                    // in front. Otherwise a new chain is built: list[0], list[1], then those older
                    // than list[1].
                    if (second_index == 0)
                    {
                        ALLRelationList[second_in_ListIndex].Insert(0, list[0]);
                    }
                    else
                    {
                        List<string> before = ALLRelationList[second_in_ListIndex].GetRange(second_index + 1,
                            ALLRelationList[second_in_ListIndex].Count - 1 - second_index);
                        temp = listAdd(list[0], list[1]);
                        temp.AddRange(before);
                        
                    }
                }
            }
            else if (first_in_ListIndex != -1 && second_in_ListIndex != -1)
            {
                // Both names already sit in one chain: nothing changes and temp stays empty.
                if (first_in_ListIndex != second_in_ListIndex)
                {
                    if (list[2] == "大")
                    {
                        // Merge in place when list[0]'s chain starts at list[0] and list[1]'s
                        // chain ends at list[1]. Example: [Z, W] and [X, Y] with X 大 W give [Z, W,
                        // X, Y], and the [X, Y] chain is removed.
                        if (first_index == 0 && second_index == second_in_list_count - 1)
                        {
                            ALLRelationList[second_in_ListIndex].AddRange(ALLRelationList[first_in_ListIndex]);
                            ALLRelationList.RemoveAt(first_in_ListIndex);
                        }
                        else
                        {
                            // Otherwise the new chain is the part younger than list[1], list[1],
                            // list[0], then the part older than list[0]; both source chains stay.
                            List<string> first_before = ALLRelationList[first_in_ListIndex]
                                .GetRange(first_index + 1, ALLRelationList[first_in_ListIndex].Count - 1 - first_index);
                            List<string> later_after = ALLRelationList[second_in_ListIndex].GetRange(0, second_index);
                            
                            temp = listAdd(list[1], list[0]);
                            later_after.AddRange(temp);
                            later_after.AddRange(first_before);
                            temp = later_after;
                        }
                    }
                    else
                    {
                        // Mirror of the 大 case: merge in place when list[0] ends its chain and
                        // list[1] heads its chain. Otherwise join the part younger than list[0],
                        // list[0], list[1] and the part older than list[1].
                        if (first_index == first_in_list_count - 1 && second_index == 0)
                        {
                            ALLRelationList[first_in_ListIndex].AddRange(ALLRelationList[second_in_ListIndex]);
                            ALLRelationList.RemoveAt(second_in_ListIndex);
                        }
                        else
                        {
                            List<string> first_before = ALLRelationList[first_in_ListIndex].GetRange(0, first_index);
                            List<string> second_after = ALLRelationList[second_in_ListIndex]
                                .GetRange(second_index + 1, ALLRelationList[second_in_ListIndex].Count - 1 - second_index);
                            temp = listAdd(list[0], list[1]);
                            first_before.AddRange(temp);
                            first_before.AddRange(second_after);
                            temp = first_before;
                        }
                    }
                    
                }
            }
        }

        // temp is empty when the clue only extended or merged an existing chain, or both names
        // were already in one chain.
        if(temp.Count > 0)
            ALLRelationList.Add(temp);
    }

    /// <summary>
    /// Reports, for list[0] and list[1], the position, chain index and chain length. The scan stops
    /// at the first chain by which both names have been seen; until then a later chain holding a
    /// name overwrites that name's data. A name that is not found keeps -1, -1 and 0.
    /// </summary>
    public void CheckIfIn(List<string> list, out int first_index, out int first_in_ListIndex, out int first_in_list_count, out int second_index, out int second_in_ListIndex, out int second_in_list_count)
    {
        bool first_in = false;
        bool sec_in = false;
        first_index = -1;
        first_in_ListIndex = -1;
        first_in_list_count = 0;
        second_in_ListIndex = -1;
        second_in_list_count = 0;
        second_index = -1;
        for (int i = 0; i < ALLRelationList.Count; i++)
        {
            int temp1 = ALLRelationList[i].IndexOf(list[0]);
            int temp2 = ALLRelationList[i].IndexOf(list[1]);
            if (temp1 != -1)
            {
                first_in = true;
                first_index = temp1;
                first_in_ListIndex = i;
                first_in_list_count = ALLRelationList[i].Count;
            }

            if (temp2 != -1)
            {
                sec_in = true;
                second_index = temp2;
                second_in_ListIndex = i;
                second_in_list_count = ALLRelationList[i].Count;
            }

            if (first_in && sec_in)
            {
                return;
            }
            
        }
        
    }

    /// <summary>
    /// True when each name appears in some chain, not necessarily the same one.
    /// </summary>
    public bool TwoNotIn(List<string> list)
    {
        bool first_in = false;
        bool sec_in = false;
        foreach (var rela in ALLRelationList)
        {
            if (rela.Contains(list[0]))
            {
                first_in = true;
            }

            if (rela.Contains(list[1]))
            {
                sec_in = true;
            }
        }

        return (first_in && sec_in);
    }

    /// <summary>
    /// Returns a new two-item list in the given order; the chain code relies on that order meaning
    /// younger first.
    /// </summary>
    public List<string> listAdd(string name1, string name2)
    {
        List<string> temp = new List<string>();
        temp.Add(name1);
        temp.Add(name2);
        return temp;
    }

    /// <summary>
    /// Looks only at the first chain holding both names. It returns true when list[0] stands higher
    /// (older) and false when lower or when no chain holds both. CreateQuestion compares this with
    /// CheckDataBig.
    /// </summary>
    public bool CheckDataBigInALLlist(List<string> list)
    {
        string name1 = list[0];
        string name2 = list[1];
        foreach (var s in ALLRelationList)
        {
            if (s.Contains(list[0]) && s.Contains(list[1]))
            {
                return s.IndexOf(name1) > s.IndexOf((name2));
            }
        }

        return false;
    }

    /// <summary>
    /// Personality facts are groups mapping name to bool. Equal values mean similar and different
    /// values mean opposite; true and false mean nothing by themselves. If both names already share
    /// a group, nothing is stored. CreateQuestion redraws such clues through OpsHasThey.
    /// </summary>
    public void SaveOpsThey(List<string> list)
    {
        // Finds the groups holding each name; -1 when absent.
        int first_in_which_List;
        int second_in_which_List;
        CheckInWhichList(list, out first_in_which_List, out second_in_which_List);
        switch (list[2])
        {
            case "相似":
            {
                if (first_in_which_List != -1 && second_in_which_List == -1)
                {
                    // Only list[0] is grouped: list[1] joins that group with the same value. The
                    // mirror case below copies list[1]'s value to list[0].
                    ALLopsList[first_in_which_List][list[1]] = ALLopsList[first_in_which_List][list[0]];
                }else if (first_in_which_List == -1 && second_in_which_List != -1)
                {
                    ALLopsList[second_in_which_List][list[0]] = ALLopsList[second_in_which_List][list[1]];
                }else if (first_in_which_List == -1 && second_in_which_List == -1)
                {
                    // Neither is grouped: a new group with both set to true.
                    Dictionary<string, bool> dict = new Dictionary<string, bool>();
                    dict[list[0]] = true;
                    dict[list[1]] = true;
                    ALLopsList.Add(dict);
                }else if (first_in_which_List != -1 && second_in_which_List != -1 &&
                          first_in_which_List != second_in_which_List)
                {
                    // Two groups join here. Entries in list[0]'s group that hold list[0]'s value
                    // are set to list[1]'s value, and the others to the opposite one. The group is
                    // then copied into list[1]'s group and removed. Dictionary.Add throws on a
                    // repeated key, so a name must live in one group only.
                    bool toSame = ALLopsList[second_in_which_List][list[1]];
                    bool toMove = ALLopsList[first_in_which_List][list[0]];
                    foreach (var keys in new List<string>(ALLopsList[first_in_which_List].Keys))
                    {
                        if (ALLopsList[first_in_which_List][keys] == toMove)
                        {
                            ALLopsList[first_in_which_List][keys] = toSame;
                        }
                        else
                        {
                            ALLopsList[first_in_which_List][keys] = !toSame;
                        }
                    }
                    ALLopsList[first_in_which_List].ToList().ForEach(x => ALLopsList[second_in_which_List].Add(x.Key, x.Value));
                    ALLopsList.RemoveAt(first_in_which_List);
                }
                break;
            }

            case "相反":
            {
                // Same as 相似 but the joining name gets the negated value, and a new group stores
                // true and false.
                if (first_in_which_List != -1 && second_in_which_List == -1)
                {
                    ALLopsList[first_in_which_List][list[1]] = !ALLopsList[first_in_which_List][list[0]];
                }else if (first_in_which_List == -1 && second_in_which_List != -1)
                {
                    ALLopsList[second_in_which_List][list[0]] = !ALLopsList[second_in_which_List][list[1]];
                }else if (first_in_which_List == -1 && second_in_which_List == -1)
                {
                    Dictionary<string, bool> dict = new Dictionary<string, bool>();
                    dict[list[0]] = true;
                    dict[list[1]] = false;
                    ALLopsList.Add(dict);
                }else if (first_in_which_List != -1 && second_in_which_List != -1 && first_in_which_List != second_in_which_List)
                {
                    // Merge for 相反: entries of list[0]'s group that match list[0]'s value get the
                    // opposite of list[1]'s value. Example: {X:true, Y:false} and {Z:false} with X
                    // 相反 Z give {Z:false, X:true, Y:false}.
                    bool toSame = ALLopsList[second_in_which_List][list[1]];
                    bool toMove = ALLopsList[first_in_which_List][list[0]];
                    foreach (var keys in new List<string>(ALLopsList[first_in_which_List].Keys))
                    {
                        if (ALLopsList[first_in_which_List][keys] == toMove)
                        {
                            ALLopsList[first_in_which_List][keys] = !toSame;
                        }
                        else
                        {
                            ALLopsList[first_in_which_List][keys] = toSame;
                        }
                    }
                    ALLopsList[first_in_which_List].ToList().ForEach(x => ALLopsList[second_in_which_List].Add(x.Key, x.Value));
                    ALLopsList.RemoveAt(first_in_which_List);
                }
                
                break;
            }
        }
    }

    /// <summary>
    /// Sets each out index to the last group seen that holds the name, stopping after the first
    /// group by which both are found. Both stay -1 when there are no groups.
    /// </summary>
    public void CheckInWhichList(List<string>list, out int first_in_which_List, out int second_in_which_List)
    {
        first_in_which_List = -1;
        second_in_which_List = -1;
        if (ALLopsList.Count > 0)
        {
            bool first_in = false;
            bool sec_in = false;
            for (int i = 0; i < ALLopsList.Count; i++)
            {
                foreach (var k in ALLopsList[i])
                {
                    if (k.Key == list[0])
                    {
                        first_in = true;
                        first_in_which_List = i;
                    }

                    if (k.Key == list[1])
                    {
                        sec_in = true;
                        second_in_which_List = i;
                    }
                }

                if (first_in && sec_in)
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// True only for 相似.
    /// </summary>
    public bool CheckDataPos(string relation)
    {
        return relation == "相似";
    }
    

    /// <summary>
    /// True when an earlier clue already names both, in either order, or when the clues so far
    /// already link them: one age chain or one personality group holds both.
    /// </summary>
    public bool ListHasThey(List<string> list)
    {
        // Any clue with both names counts, whatever its order or relation.
        if (AllQuestions.Count > 0)
        {
            foreach (var question in AllQuestions)
            {
                if (question.Contains(list[0]) && question.Contains(list[1]))
                {
                    //只要这个组重复出现,就不行
                    return true;
                }
            }
        }
        //间接联系起来的两个人也要检查,否则会出现矛盾的条件
        if (ALLRelationList.Exists(s => s.Contains(list[0]) && s.Contains(list[1])) || OpsHasThey(list))
        {
            return true;
        }

        return false;
    }
    

    /// <summary>
    /// 判断两个数组是否是包含了元素的
    /// </summary>
    /// <param name="arr">大的</param>
    /// <param name="arr1">小的</param>
    /// <returns></returns>
    public bool contain_arr(List<int> arr, List<int> arr1)
    {
        // True when arr is at least as long as arr1 and holds every value of arr1. Repeats in arr1
        // are not counted, so {1, 2} against {1, 1} gives true.
        if (arr.Count < arr1.Count)
            return false;
        else
        {
            foreach (int value in arr1)
            {
                if (!arr.Contains(value))
                    return false;
            }

            return true;
        }
    }

    /// <summary>
    /// 判断是否比大和小,比较年龄
    /// </summary>
    /// <param name="s3"></param>
    /// <returns>真为true,假为false</returns>
    public bool CheckDataBig(string s3)
    {
        // True only for 大; 小 and any other string give false.
        if (s3 == "大")
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
