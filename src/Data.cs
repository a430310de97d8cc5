/*
 * Holds the shared state and helpers for a ranked mode. A persistent GameManager singleton keeps
 * static flags, the dan bands and an in-memory copy of the saved leaderboard, and offers static
 * helpers used across scenes. Scores (elo), dan names and levels live in PlayerPrefs under a
 * prefix plus a game name, such as "elo_" + "NBackRank". StartRank picks the round's games,
 * DealDanTitle and DealTitle turn an elo into a dan, a prefix and a star count, and the coroutines
 * talk to a leaderboard web service through URL paths. While no guide, ranked round or rank scene
 * is active, Update regularly uploads an unsent score and saves the top rows to HRank.json.
 * CLClick relays clicks in the cube-logic guide and advances CubeLogicGuide according to
 * CLStepController's current step.
 */
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.UI;

/// <summary>
/// String keys for the dan names and several PlayerPrefs entries; the dan names match the keys
/// GameManager puts into Dictionary_master and returns from AllDan.
/// </summary>
public class ConstDan
{
    public const string 启蒙 = "启蒙";
    public const string 平凡 = "平凡";
    public const string 见智 = "见智";
    public const string 聪慧 = "聪慧";
    public const string 睿智 = "睿智";
    public const string 千悟 = "千悟";
    public const string 通悟 = "通悟";
    public const string 先知 = "先知";
    public const string 最强先知 = "最强先知";
    public const string NBackRank = "NBackRank";
    /// <summary>
    /// PlayerPrefs key recording whether the last score upload succeeded (1) or failed (0); it is
    /// separate from the static bool GameManager.isSend, which only throttles requests.
    /// </summary>
    public const string isSend = "isSend";

    public const int MoneyDecNum = 1;
    public const int MoneyAddNum = 20;

    public const string superior = "superior";

    public const string VL_eloSpeed = "VL_eloSpeed";

    public const string NB_eloSpeed = "NB_eloSpeed";

    public const string CL_eloSpeed = "CL_eloSpeed";

    public const string master_pre = "master_pre";
}
public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake; later copies of the object destroy themselves, so one manager
    /// survives scene loads.
    /// </summary>
    public static GameManager Instance;

    /* 排行榜相关参数*/

    //所有游戏
    public static List<string> AllGames;

    //当次排行榜的游戏
    public static List<string> CurrentRankGames = new List<string>();

    //当次排行榜游戏堆栈
    public static Stack<string> RankGames;

    //当前游戏对应的段位
    public static Dictionary<string, int[]> Dictionary_master;

    //立方体逻辑显示场景
    public static Dictionary<int[], int> level_CubeLogicRank;

    //NBack
    public static Dictionary<int[], int> level_NBackRank;

    /// <summary>
    /// Parsed copy of the saved top rows; loaded from HRank.json in Awake and replaced whenever
    /// saveData writes that same path.
    /// </summary>
    public static JsonData NowRankDatas;

    public static string path_HightRankDatas;

    public static string path_RankCompareDatas;

    /// <summary>
    /// True while a refresh is in flight; Update starts no new request until ClearIsSend or a
    /// failed GetScoreByRow resets it.
    /// </summary>
    public static bool isSend;

    /// <summary>
    /// Time of the last refresh request; Update waits until more than two minutes have passed since
    /// it.
    /// </summary>
    public static DateTime refreshRankDataTime;

    //apikey 私有码
    private static string privateCode = "YOUR_DREAMLO_PRIVATE_CODE";

    //public key
    private static string publicCode = "YOUR_DREAMLO_PUBLIC_CODE";

    //排行榜地址 可由设置 DREAMLO_URL 指定
    private static string url { get { return Environment.GetEnvironmentVariable("DREAMLO_URL") ?? "http://dreamlo.com/lb/"; } }

    void Awake()
    {
        // This guard keeps the static tables from being rebuilt when a scene containing another
        // GameManager loads.
        if (Instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
            /* 初始化各种数据 */
            Dictionary_master = new Dictionary<string, int[]>();
            // Each dan covers a closed range of 100 elo points; the last one is open-ended up to
            // int.MaxValue.
            Dictionary_master.Add("启蒙", new int[2] { 0, 99 });
            Dictionary_master.Add("平凡", new int[2] { 100, 199 });
            Dictionary_master.Add("见智", new int[2] { 200, 299 });
            Dictionary_master.Add("聪慧", new int[2] { 300, 399 });
            Dictionary_master.Add("睿智", new int[2] { 400, 499 });
            Dictionary_master.Add("千悟", new int[2] { 500, 599 });
            Dictionary_master.Add("通悟", new int[2] { 600, 699 });
            Dictionary_master.Add("先知", new int[2] { 700, 799 });
            Dictionary_master.Add("最强先知", new int[2] { 800, int.MaxValue });


            // Not a dan: a one-element entry holding the width of one prefix step inside a band,
            // so each 100-point band splits into five steps of 20. Loops over this dictionary skip
            // it by key.
            Dictionary_master.Add("step", new int[1] { 20 });

            //初始化数据
            AllGames = new List<string> { "NBackRank", "CubeLogicRank", "VoiceLogicRank" };
            RankGames = new Stack<string>();
            path_HightRankDatas = Application.persistentDataPath + "/HRank.json";//读取文件

            path_RankCompareDatas = Application.persistentDataPath + "/RankCompare.json";//读取文件

            // Without the file, NowRankDatas stays null until the first successful refresh.
            if (System.IO.File.Exists(path_HightRankDatas))
            {
                NowRankDatas = JsonMapper.ToObject(System.IO.File.ReadAllText(path_HightRankDatas));
            }

        }

    }

    void Start()
    {
        // Starting three minutes before today's midnight means the first idle Update already
        // exceeds the two-minute wait and refreshes at once.
        refreshRankDataTime = DateTime.Now.Date;
        refreshRankDataTime = refreshRankDataTime.AddMinutes(-3);
    }

    void Update()
    {
        // Refreshing only in idle menus keeps network work out of guides, ranked play and the open
        // rank scene.
        if (isGuiding == false && isPlaying == false && RanksceneOpen == false) { 
            double diffTime = (DateTime.Now - refreshRankDataTime).TotalMinutes;
            if (!isSend && diffTime > 2)
            {
                isSend = true;
                refreshRankDataTime = DateTime.Now;
                print("发送了获取数据的请求!");
                // The master score is uploaded again on each refresh until CreateNameAndScore
                // records a success under this key.
                if (PlayerPrefs.GetInt(ConstDan.isSend) == 0) {
                    string userName = PlayerPrefs.GetString("userName");
                    int eloMaster = GameManager.GetElo("master");
                    //发一次数据
                    StartCoroutine(GameManager.CreateNameAndScore(userName, eloMaster , true));
                }

                
                // Fetches the top 100 rows; the callback saves them and clears isSend one second
                // later.
                StartCoroutine(GameManager.GetScoreByRow(100, GetScoreByRowCallBack));
            }
        }
        
    }

    public void GetScoreByRowCallBack(List<UserData> data)
    {
        saveData(data, path_HightRankDatas);
        StartCoroutine(ClearIsSend());

    }
    /* 文件操作，获取排行榜储存在本地的文件 */
    public static void saveData(List<UserData> data, string path)
    {
        string x = JsonMapper.ToJson(data);
        //不存在则创建
        if (!System.IO.File.Exists(path))
        {
            // File.Create returns an open stream; disposing it releases the file before the writer
            // opens it.
            System.IO.File.Create(path).Dispose();
        }
        // Passing false replaces any earlier contents, so the file holds only the latest list.
        System.IO.StreamWriter file = new System.IO.StreamWriter(path, false);
        file.Write(x);
        file.Close();
        // Keeps the in-memory copy in step with HRank.json without reading the file again.
        if (path == path_HightRankDatas)
        {
            NowRankDatas = JsonMapper.ToObject(x);
        }
        print("保存成功!");
    }
    public static void goToTheScene(string next)
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(next);
    }
    /* 初始化段位信息列表 */
    public static List<string> AllDan()
    {
        List<string> AllName = new List<string>();
        AllName.Add("启蒙");
        AllName.Add("平凡");
        AllName.Add("见智");
        AllName.Add("聪慧");
        AllName.Add("睿智");
        AllName.Add("千悟");
        AllName.Add("通悟");
        AllName.Add("先知");
        AllName.Add("最强先知");
        return AllName;
    }
    /*开始排行榜*/
    public static void StartRank()
    {
        isPlaying = true;
        CurrentRankGames.Clear();
        RankGames.Clear();
        // With AllGames holding three names and a length of 3, this yields all three games in
        // random order.
        List<string> RandomList = Shuffle(AllGames, 3);
        foreach (string item in RandomList)
        {
            print(item);
            RankGames.Push(item);
        }
        // MakeDan.ShowDan scores a round only when HasRank is 1 and ISFinishRank is 0.
        PlayerPrefs.SetInt("ISFinishRank", 1);
        PlayerPrefs.SetInt("HasRank", 1);
        // A stack pops in reverse, so the first game played is the last one in the shuffled list;
        // the other two remain in RankGames.
        CurrentRankGames.Add(RankGames.Pop());
        goToTheScene("scene0");
    }
    
    /* master排行榜的上一次信息 */
    public static void setPreElo()
    {
        int master_elo = GetElo("master");

        // A zero score is not stored, so MakeDan's fallback for a missing previous score still
        // applies.
        if (master_elo > 0) { 
            PlayerPrefs.SetInt("Pre_elo_master", master_elo);
        }
    }

    public static int ISFinishRank()
    {
        return PlayerPrefs.GetInt("ISFinishRank");
    }

    /* 创造种子数据的随机函数 */

    public static List<string>  Shuffle(List<string>arr, int length)
    {
        
        // Inserting each item at a random index from 0 to the current count builds a random
        // permutation in one pass.
        System.Random rd = new System.Random();
        List<string> result = new List<string>();
        foreach (var item in arr)
        {
            var num = rd.Next(result.Count + 1);
            result.Insert(num, item);
        }
        // Only the first length items of the permutation are returned.
        return result.GetRange(0, length);
    }
    /*  根据得到的名称信息选择段位 */
    public static void MakeNamePreAndColor(string name_pre, ref GameObject dan)
    {
        Text T = dan.GetComponent<Text>();

        T.text = name_pre;
        // These prefixes match those produced by DealTitle; "最强" and the empty prefix fall through
        // to the default red.
        switch (name_pre)
        {
            case "见习":
                T.color = new Color32(92, 239, 30, 255);
                break;
            case "初级":
                T.color = new Color32(190, 239, 30, 255);
                break;
            case "中级":
                T.color = new Color32(239, 230, 30, 255);
                break;
            case "高级":
                T.color = new Color32(239, 186, 30, 255);
                break;
            case "特级":
                T.color = new Color32(239, 38, 30, 255);
                break;
            default:
                T.color = Color.red;
                break;
        }

    }

    public static void setChildActive(Transform T, bool b)
    {
        for (int i = 0; i < T.childCount; i++)
        {
            T.GetChild(i).gameObject.SetActive(b);
        }
    }

    /*播放音频*/
    public static void SoundsShow(AudioSource ad, AudioClip ac)
    {
        ad.clip = ac;
        ad.Play();
    }


    /*分数++*/
    public static void SaveElo(string game_name, int n)
    {
        // A missing key reads as 0, so the first call stores n itself; a negative n lowers the
        // score.
        int score = PlayerPrefs.GetInt("elo_" + game_name);
        score += n;
        PlayerPrefs.SetInt("elo_" + game_name, score);

    }

    public static void SaveLevel(string game_name, int level)
    {
        // Stored levels never go below 4.
        if (level < 4) { level = 4; }

        PlayerPrefs.SetInt("level_" + game_name, level);
    }

    public static void SaveDan(string game_name, string dan)
    {
        PlayerPrefs.SetString("dan_" + game_name, dan);
    }

    public static void Hide(GameObject g)
    {
        if (g == null) return;
        // Needs a CanvasGroup on g; hiding through alpha and the raycast flags keeps the object
        // active, unlike SetActive.
        CanvasGroup canvasGroup = g.GetComponent<CanvasGroup>();
        canvasGroup.alpha = 0;
        canvasGroup.blocksRaycasts = false;
        canvasGroup.interactable = false;

    }

    public static void Show(GameObject g)
    {
        if (g == null) return;

        CanvasGroup canvasGroup = g.GetComponent<CanvasGroup>();
        canvasGroup.alpha = 1;
        canvasGroup.blocksRaycasts = true;
        canvasGroup.interactable = true;
    }



    public static void DealDanTitle(int elo)
    {
        // Finds the band that contains elo and stores its name as dan_master; the bands do not
        // overlap, so at most one matches. The "step" entry is skipped because its array has no
        // upper-bound element.
        foreach (var item in Dictionary_master)
        {
            if (item.Key != "step")
            {
                if (elo >= item.Value[0] && elo <= item.Value[1])
                {
                    PlayerPrefs.SetString("dan_master", item.Key);
                    break;
                }
            }
        }
        // The name is read back from PlayerPrefs, so if no band matched, the previously stored
        // dan_master is used.
        int[] arr = Dictionary_master[PlayerPrefs.GetString("dan_master")];
        


        int step = Dictionary_master["step"][0];
        // Example: elo 237 falls in 见智 [200, 299]; DealTitle gives prefix 初级 and 4 stars, which
        // are saved for MakeAboutDan to read.
        DealTitle(elo, arr, step, 4, out string pre , out int starNum);

        PlayerPrefs.SetString("name_pre", pre);
        PlayerPrefs.SetInt("starNum", starNum);
    }

    public static void DealDanTitleForShow(int elo , out string dan, out string dan_pre, out int starNum)
    {
        dan = "";
        dan_pre = "";
        starNum = 1;
        // Same band search as DealDanTitle, but results go only to the out parameters and
        // PlayerPrefs is untouched.
        foreach (var item in Dictionary_master)
        {
            if (item.Key != "step")
            {
                if (elo >= item.Value[0] && elo <= item.Value[1])
                {
                    dan = item.Key;
                }
            }
        }
        int[] arr = Dictionary_master[dan];

        int step = Dictionary_master["step"][0];
        DealTitle(elo, arr, step, 4, out dan_pre, out starNum);
    }

    //设置一个加数的段位
    public static string SetDan(string pos_dan , int n) {
        List<string> AllName = AllDan();
        // Moves n places along AllDan and clamps at the ends: 先知 (index 7) plus 3 gives 最强先知, and
        // minus 9 gives 启蒙. A name not in the list starts from index -1.
        int index = AllName.IndexOf(pos_dan);
        if (index + n < 0) {
            index = 0;
        }else if (index + n >= AllName.Count)
        {
            index = AllName.Count - 1;
        }
        else
        {
            index += n;
        }
        return AllName[index];
    }


    public static string GetDan(string game_name)
    {
        string dan = PlayerPrefs.GetString("dan_" + game_name);
        // The top dan is reported as 先知, so lookups that use it, such as MakeAboutDan's emblem
        // sprite, share the 先知 entry.
        if (dan == "最强先知") { dan = "先知"; }
        return dan;
    }

    public static int GetElo(string game_name)
    {
        return PlayerPrefs.GetInt("elo_" + game_name);
        
    }



    /*到达一个段位后的划分 , 返回名字，星星数； */

    static public void DealTitle(int elo, int[] border_arr, int step, int starCount, out string Name_pre , out int starNum)
    {
        // With step 20 and starCount 4, each star spans 5 points.
        int step_star = step / starCount;
        if (elo < 800)
        {
            // Below 800, difnum picks one of five prefixes by the 20-point step inside the band,
            // and starNum counts 5-point stars inside that step, from 1 to 4. Example: elo 237,
            // band start 200, offset 37, difnum 1 (初级), starNum 17 / 5 + 1 = 4.
            int difnum = (elo - border_arr[0]) / step;
            starNum = (elo - border_arr[0]) % step / step_star + 1;
            switch (difnum)
            {
                case 0:
                    Name_pre = "见习";
                    break;
                case 1:
                    Name_pre = "初级";
                    break;
                case 2:
                    Name_pre = "中级";
                    break;
                case 3:
                    Name_pre = "高级";
                    break;
                case 4:
                    Name_pre = "特级";
                    break;
                default:
                    Name_pre = "";
                    break;
            }
        }
        else
        {
            // From 800 up the star count has no cap: elo 813 gives 13 / 5 + 1 = 3 stars with the
            // prefix 最强.
            Name_pre = "最强";
            starNum = (elo - border_arr[0]) / step_star + 1;
        }
        
    }

    public static void DanInit() {

        PlayerPrefs.SetString("dan_CubeLogicRank", "平凡");
        PlayerPrefs.SetString("dan_NBackRank", "平凡");
        PlayerPrefs.SetString("dan_VoiceLogicRank", "平凡");
        PlayerPrefs.SetString("dan_master", "平凡");
    }

    public static void EloInit()
    {
        PlayerPrefs.SetInt("elo_CubeLogicRank", 100);
        PlayerPrefs.SetInt("elo_NBackRank", 100);
        PlayerPrefs.SetInt("elo_master", 100);
        PlayerPrefs.SetInt("elo_VoiceLogicRank", 100);
    }

    /// <summary>
    /// Resets one player's prefix, dans and scores; every game and the master entry start at 100
    /// elo with 平凡, the band that contains 100.
    /// </summary>
    public static void UserInit(){
        //初始化名字
        PlayerPrefs.SetString("name_pre", "");

        //初始化每个段位
        DanInit();

        //初始化每个段位的分数
        EloInit();
    }

    /* 控制随机数的生成*/
    public static bool CreateRandom(int n)
    {
        // Range with int bounds excludes 100, so this returns true with a probability of n
        // percent; an n of 100 or more always gives true, and an n of 0 or less never does.
        if (UnityEngine.Random.Range(0, 100) < n)
        {
            return true;

        }
        else
        {
            return false;
        }
        
    }


    /*下面是后端操作*/
    internal static IEnumerator ClearIsSend()
    {
        // Keeps isSend set for one more second after a successful save.
        yield return new WaitForSeconds(1);
        isSend = false;

    }

    /*发送名字的API*/
    public static IEnumerator CreateNameAndScore(string name, int score , bool addScore = true)
    {
        // The flag picks which of two private codes, and so which board, gets the entry; the
        // choice stays in the static privateCode and is reused by DeleteNameAndScore.
        if (addScore)
        {
            privateCode = "YOUR_DREAMLO_PRIVATE_CODE";
        }
        else
        {
            privateCode = "YOUR_DREAMLO_SECONDARY_PRIVATE_CODE";
        }
        
        // The name is URL-escaped, and the score goes into the path as a plain integer.
        UnityWebRequest request = new UnityWebRequest(url + privateCode + "/add/" + UnityWebRequest.EscapeURL(name) + "/" + score);

        yield return request.SendWebRequest();

        // The outcome is saved in PlayerPrefs, so after a failure Update tries the upload again on
        // the next refresh.
        if (request.isHttpError || request.isNetworkError)
        {
            print(request.error);
            PlayerPrefs.SetInt(ConstDan.isSend, 0);
        }
        else
        {
            PlayerPrefs.SetInt(ConstDan.isSend, 1);
        }
    }


    public static IEnumerator DeleteNameAndScore(string name, UnityAction<bool> deleteCallBack)
    {
        // Uses whatever privateCode the last CreateNameAndScore call left, or its initial value.
        UnityWebRequest request = UnityWebRequest.Get(url + privateCode + "/delete/" + UnityWebRequest.EscapeURL(name));

        yield return request.SendWebRequest();

        if (request.isHttpError || request.isNetworkError)
        {
            print(request.error);
            deleteCallBack(false);
        }
        else
        {
            deleteCallBack(true);
        }

    }
    /*获取所有的名字和分数*/
    public static IEnumerator GetNameAndScore(UnityAction<List<UserData>> CallBack)
    {
        // The public code can only read; the whole board comes back as JSON.
        UnityWebRequest request = UnityWebRequest.Get(url + publicCode + "/json");

        yield return request.SendWebRequest();

        if (request.isHttpError || request.isNetworkError)
        {
            print(request.error);
        }
        else
        {
            // The service returns entry as an array when there are several rows and as a single
            // object for one row, so both shapes are handled. On a request error the callback is
            // not called.
            JsonData entryDatas = JsonMapper.ToObject(request.downloadHandler.text)["dreamlo"]["leaderboard"]["entry"];
            List<UserData> datas = new List<UserData>();
            if (entryDatas.IsArray)
            {
                foreach (JsonData datakv in entryDatas)
                {
                    string name = datakv["name"].ToString();
                    int score = int.Parse(datakv["score"].ToString());
                    datas.Add(new UserData(name, score));

                }
            }
            else
            {
                string name = entryDatas["name"].ToString();
                int score = int.Parse(entryDatas["score"].ToString());
                datas.Add(new UserData(name, score));
            }
            CallBack(datas);
        }

    }

    public static IEnumerator GetScoreByName(string name, UnityAction<int> callBack)
    {
        // 1 : 有这个名字
        // 0 : 没有这个名字
        // 2 : 出错了

        UnityWebRequest request = UnityWebRequest.Get(url + "YOUR_DREAMLO_PIPE_PUBLIC_CODE" + "/pipe-get/" + UnityWebRequest.EscapeURL(name));

        yield return request.SendWebRequest();

        if (request.isHttpError || request.isNetworkError)
        {
            callBack(2);
        }
        else
        {
            // Any non-empty response body counts as a match.
            if (request.downloadHandler.text != "")
            {
                callBack(1);
            }
            else
            {
                callBack(0);
            }
        }

    }

    public static IEnumerator GetScoreByRow(int rowCount, UnityAction<List<UserData>> callBack)
    {
        // rowCount limits how many top rows the service returns.
        UnityWebRequest request = UnityWebRequest.Get(url + publicCode + "/json/" + rowCount);

        yield return request.SendWebRequest();

        if (request.isHttpError || request.isNetworkError)
        {
            print(request.error);
            //没有回调,下次刷新时再取
            isSend = false;
        }
        else
        {
            // Same parsing as GetNameAndScore, handling both the array and the single-object form.
            JsonData entryDatas = JsonMapper.ToObject(request.downloadHandler.text)["dreamlo"]["leaderboard"]["entry"];
            List<UserData> datas = new List<UserData>();
            if (entryDatas.IsArray)
            {
                foreach (JsonData datakv in entryDatas)
                {
                    string name = datakv["name"].ToString();
                    int score = int.Parse(datakv["score"].ToString());
                    datas.Add(new UserData(name, score));

                }
            }
            else
            {
                string name = entryDatas["name"].ToString();
                int score = int.Parse(entryDatas["score"].ToString());
                datas.Add(new UserData(name, score));
            }
            callBack(datas);
        }
    }

    /// <summary>
    /// While this, isGuiding or isPlaying is true, Update skips the regular refresh; isPlaying is
    /// set by StartRank and cleared, along with isGuiding, by MakeDan.sendEloToWeb.
    /// </summary>
    public static bool RanksceneOpen;

    public static bool isGuiding;

    public static bool isPlaying;

    public static bool danChange;

    public static bool danChange_colorChangeBegin;

    public static void SetCanvasModel(Canvas canvas, RenderMode model)
    {
        canvas.renderMode = model;
    }
}

/// <summary>
/// One leaderboard row; LitJson writes its public fields when saveData stores the list.
/// </summary>
public class UserData
{
    public string userName;

    public int score;

    public UserData(string userName, int score)
    {
        this.userName = userName;
        this.score = score;
    }
}

/// <summary>
/// DealClick only raises a flag and the next Update does the work, so the guide methods run in the
/// frame loop rather than inside the UI event.
/// </summary>
public class CLClick : MonoBehaviour
{
    //开关,也是用来控制指示器的
    public bool data;

    //管理器
    public CLStepController stepController;

    //脚本
    public CubeLogicGuide cubeLogicGuide;

    void Update()
    {
        
        if (data) { 
            // The flag is cleared first so that one click is handled once.
            data = false;
            sameAction();
            // Steps 2, 3, 4 and 6 advance the guide and then disable this component, so later
            // clicks do nothing; step 8 advances it and leaves the component enabled. Other steps
            // only swap the sprite and hide the hand.
            if (stepController.step_current == 2) {
                
                //变更变量
                cubeLogicGuide.rowTwo2();
                disableScript();
                return;
            }
            else if (stepController.step_current == 3)
            {
                //变更变量
                cubeLogicGuide.rowTwo3();
                //  给添加立方体脚本关闭
                disableScript();
                return;
            }
            else if (stepController.step_current == 4)
            {
                //变更变量
                cubeLogicGuide.IntroductionToVertical();
                disableScript();
                return;
            }
            else if (stepController.step_current == 6)
            {
                //变更变量
                cubeLogicGuide.IntroductionToVertical2();

                disableScript();
                return;
            }
            else if (stepController.step_current == 8)
            {
                cubeLogicGuide.LastTwoIntroduce();

                return;
            }

        }
        
    }

    void disableScript() {
        gameObject.GetComponent<CLClick>().enabled = false;
    }

    public void DealClick()
    {
        data = true;
        // References are looked up on the first click if they were not assigned in the inspector.
        if (stepController == null) {
            stepController = FindObjectOfType<CLStepController>();
        }

        if (cubeLogicGuide == null) {
            cubeLogicGuide = FindObjectOfType<CubeLogicGuide>();
        }
    }

    void sameAction()
    {
       
        //保证每次添加颜色都是最新颜色
        AddCube(cubeLogicGuide.HasHand);

        cubeLogicGuide.HideHandAnim(cubeLogicGuide.HasHand);

    }
    /* 添加立方体 */
    public void AddCube(GameObject g)
    {

        // The sprite is loaded from Resources on every call.
        g.GetComponent<Image>().sprite = Resources.Load<Sprite>("Graphic/cubeLogic/new/dianguode");
       
    }
}
