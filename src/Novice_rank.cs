/*
 * Runs a single-track n-back round for a ranked mode, but only when the stored rating is under
 * 100. Below 50 it plays a sequence of voice clips; from 50 to 99 it flashes cells of a grid.
 * Awake picks the track and loads prefabs and clips. Start either runs the countdown in DoNext
 * directly, or first plays a timed guide chain and waits for NB_guide_over. RepeatPosAndVo builds
 * the sequence with creatDot and creatArr, and PosAndVo then fires every 2.5 s until DealEnd hands
 * off to RoundOver for scoring. After timesNumber rounds, the rating and dan are stored in
 * PlayerPrefs, and NextRankGame loads the next queued game or the DanShow scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Novice_rank : MonoBehaviour
{
    public Novice_rank()
    {

    }
    #region 
    public static int times;//实际进行次数
    /// <summary>
    /// DoNext sets this to 1, so one round is played before the rating is updated.
    /// </summary>
    public static int timesNumber;//进行次数
    /// <summary>
    /// Next position to present in brr or brrVoi; clearList resets it to 0 for each round. These
    /// counters are static, so they belong to the type rather than to one component.
    /// </summary>
    public static int IndexP = 0;
    public static int IndexV = 0;
    /// <summary>
    /// The n of the n-back: creatArr repeats a value lev positions later, and it is the level shown
    /// on screen.
    /// </summary>
    public static int lev;
    /// <summary>
    /// Zeroed at every stimulus; PosClickAble and VoiClickAble allow input only while the count is
    /// below 1.
    /// </summary>
    public static int PosClickNum = 0;
    public static int VoiClickNum = 0;
    /// <summary>
    /// RoundOver computes the score from these; Init resets only the pair of the active track.
    /// </summary>
    public static int rightPos;
    public static int rightVoi;
    public static int wrongPos;
    public static int wrongVoi;
    /// <summary>
    /// Set while the current stimulus index is a target; if it is still true at the next tick, that
    /// target counts as wrong.
    /// </summary>
    public static bool PosYes = false;//yes
    public static bool VoiYes = false;
    /// <summary>
    /// Hold the last shown cell index and clip index.
    /// </summary>
    private static int PosIndex = -1;
    private static int VoiIndex = -1;
    #endregion
    #region 组件
    public Text right;
    public Text wrong;
    public AudioSource ad;
    public AudioSource effect_audio;
    public AudioSource Read_audio_noise;
    public AudioClip[] myMusicArray; //待播放音乐资源数组
    public AudioClip[] myMusicOther;

    public GameObject[] numbers;
    public GameObject parentObject;
    public GameObject Position;
    public GameObject Voice;
    public GameObject Border;
    public GameObject P_child_0;
    public GameObject P_child_1;
    public GameObject V_child_0;
    public GameObject V_child_1;
    public GameObject[] countDown;
    #endregion
    #region 变量
    //预加载音乐
    AudioClip[] assets;
    #endregion
    #region list
    /// <summary>
    /// brr is the generated sequence of values, and crr lists the indices into it that repeat the
    /// value lev steps back; the Voi pair serves the voice track. Awake creates only the pair for
    /// the active track.
    /// </summary>
    List<int> brr;
    List<int> brrVoi;
    List<int> crr;
    List<int> crrVoi;
    #endregion
    /// <summary>
    /// Incremented for each round scored at or above winRate; RepeatPosAndVo raises elo when it is
    /// at least 1.
    /// </summary>
    int winCount;
    int elo;
    /// <summary>
    /// Largest target offset produced by creatDot; it only grows and fixes the sequence length in
    /// creatArr.
    /// </summary>
    int lastNumBig;
    /// <summary>
    /// Rounded percentage from the last RoundOver, used by jugeScore and the elo formulas.
    /// </summary>
    float ScoreShow;
    Canvas canvas;
    bool OnlyPos;
    bool OnlyVoi;
    public bool NB_guide_over;
    StepController stepController;
    public Novice_rank Instance;
    void Awake()
    {
        // 100 or more disables the component, so Start and the game never run. Below 50 selects
        // voice, and 50 to 99 selects position. Past this point exactly one of OnlyVoi and OnlyPos
        // is true.
        elo = GameManager.GetElo("NBackRank");
        if (elo >= 100)
        {
            base.enabled = false;
            return;
        }
        else if( elo<50 )
        { OnlyVoi = true; }
        else if(elo <100 )
        { OnlyPos = true;}
        Instance = this;

        // Only the position track loads the five number prefabs used by showIns.
        if (OnlyPos ){ 
            numbers = new GameObject[5];
            for (int i = 0; i < numbers.Length; i++)
            {
                numbers[i] = Resources.Load<GameObject>("Prefabs/nback/fn" + i);//动态加载资源
            }
            crr = new List<int>();
            brr = new List<int>();
        }
        if (OnlyVoi) {
            crrVoi = new List<int>();
            brrVoi = new List<int>();
        }
        Read_audio_noise = GameObject.Find("Canvas").GetComponent<AudioSource>();
        parentObject = GameObject.Find("nullObject_effect");
        effect_audio = parentObject.GetComponent<AudioSource>();
        ad = gameObject.GetComponent<AudioSource>();
        // The voice track draws random values in 0 to assets.Length, so every generated value is a
        // valid index into myMusicArray.
        assets = Resources.LoadAll<AudioClip>("Voice/readVoice");
        myMusicArray = new AudioClip[assets.Length];
        for (int i = 0; i < assets.Length; i++)
        {
            myMusicArray[i] = assets[i];
        }
        right = GameObject.FindGameObjectWithTag("rightScore").GetComponent<Text>();
        wrong = GameObject.FindGameObjectWithTag("wrongScore").GetComponent<Text>();

        // Used by index: 2 is the countdown tick, 3 and 4 the start sequence, 0 or 7 a win, 8 or 6
        // a loss, 5 the finish, and 1 the noise in showNoise.
        myMusicOther = new AudioClip[9];
        myMusicOther[0] = Resources.Load<AudioClip>("Voice/applaud");
        myMusicOther[1] = Resources.Load<AudioClip>("Voice/干扰音");
        myMusicOther[2] = Resources.Load<AudioClip>("Voice/daojishi");
        myMusicOther[3] = Resources.Load<AudioClip>("Voice/start");
        myMusicOther[4] = Resources.Load<AudioClip>("Voice/嗖一声");
        myMusicOther[5] = Resources.Load<AudioClip>("Voice/finished");
        myMusicOther[6] = Resources.Load<AudioClip>("Voice/wo");
        myMusicOther[7] = Resources.Load<AudioClip>("Voice/轻松");
        myMusicOther[8] = Resources.Load<AudioClip>("Voice/加油");
        // Shown in reverse order: countDown[2] first and countDown[0] last.
        countDown = new GameObject[3];
        for (int i = 0; i < countDown.Length; i++)
        {
            countDown[i] = Resources.Load<GameObject>("Prefabs/nback/123_" + i);//动态加载资源
        }

        Position = GameObject.FindGameObjectWithTag("PositionButton");
        // Two children are placed under the button, and the second starts inactive.
        if (OnlyPos)
        {
            P_child_0 = Resources.Load<GameObject>("Prefabs/nback/position0");
            P_child_1 = Resources.Load<GameObject>("Prefabs/nback/position1");
            GameObject p0 = Instantiate(P_child_0, Position.transform.position, Quaternion.identity);
            p0.transform.SetParent(Position.transform);
            GameObject p1 = Instantiate(P_child_1, Position.transform.position, Quaternion.identity);
            p1.transform.SetParent(Position.transform);
            p1.SetActive(false);
        }
        Voice = GameObject.FindGameObjectWithTag("VoiceButton");
        if (OnlyVoi)
        {
            V_child_0 = Resources.Load<GameObject>("Prefabs/nback/voice0");
            V_child_1 = Resources.Load<GameObject>("Prefabs/nback/voice1");
            GameObject v0 = Instantiate(V_child_0, Voice.transform.position, Quaternion.identity);
            v0.transform.SetParent(Voice.transform);
            GameObject v1 = Instantiate(V_child_1, Voice.transform.position, Quaternion.identity);
            v1.transform.SetParent(Voice.transform);
            v1.SetActive(false);
        }
        Border = GameObject.FindGameObjectWithTag("Border");
    }
    // Use this for initialization
    void Start()
    {
        // The guide path reaches DoNext only through AfterGuide, once the guide is over.
        if (!GameManager.isGuiding)
        {
            StartCoroutine(DoNext());
        }
        else
        {
            // AfterGuide is started first: it hides the buttons and then waits, while StartToGuide
            // runs the timed steps.
            StartCoroutine(AfterGuide());
            StartToGuide();
        }
        
    }
    private void GuideHide()
    {
        GameManager.Hide(GameObject.Find("Canvas/Mask").gameObject);
        GameObject[] NBGuideOBs = GameObject.FindGameObjectsWithTag("NBGuideOBs");
        foreach (GameObject ob in NBGuideOBs)
        {
            GameManager.Hide(ob);
        }
    }
    void StartToGuide()
    {
        canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
        stepController = FindObjectOfType<StepController>();
        // Overlay mode is used only during the guide; AfterGuide switches back to
        // ScreenSpaceCamera.
        GameManager.SetCanvasModel(this.canvas,UnityEngine.RenderMode.ScreenSpaceOverlay);
        OpenGuideUI();
        // The chain runs step 0 at 0.5 s, the second step at 5.5 s, the third at 11.5 s and the
        // fourth at 16.5 s.
        Invoke("GuideBegin", 0.5F);
    }
    void GuideBegin()
    {
        stepController.ExcuteStep(0);
        Invoke("DoSecondStep", 5);
    }
    //引导界面打开所需的物体
    void OpenGuideUI()
    {
        GameManager.Show(GameObject.Find("Canvas/Mask").gameObject);
        GameManager.Show(GameObject.Find("语音").gameObject);
        GameManager.Show(GameObject.Find("位置").gameObject);
    }
    //第二部
    void DoSecondStep()
    {
        stepController.ExcuteNextStep("NB_ButtonInstruction");
        Invoke("DoThirdStep", 6F);
    }
    //第三步
    void DoThirdStep()
    {
        stepController.ExcuteNextStep("NB_ButtonPositionShow");
        Invoke("DoFourthStep", 5F);
    }
    //第四步
    void DoFourthStep()
    {
        stepController.ExcuteNextStep("NB_VoiceInstruction");
    }
    public IEnumerator AfterGuide()
    {
        // WaitUntil polls WaitForguideEnd until NB_guide_over is true; canvas has by then been set
        // by StartToGuide.
        hiddenButton();
        yield return new WaitUntil(WaitForguideEnd);
        GuideHide();
        GameManager.SetCanvasModel(this.canvas, UnityEngine.RenderMode.ScreenSpaceCamera);
        StartCoroutine(DoNext());
    }
    IEnumerator DoNext()
    {
        // Each game starts at level 1 with one round planned, whatever the stored rating.
        times = 0;
        timesNumber = 1;
        lev = 1;
        Init();
        // Buttons are hidden only on this path because AfterGuide has already called hiddenButton.
        // moveAway shifts by 2000 each call, so a second call would leave them 4000 away, while
        // showButton brings them back by only 2000.
        if (!GameManager.isGuiding)
        {
            hiddenButton();
                
        }
        Text level = GameObject.FindGameObjectWithTag("level").GetComponent<Text>();
        Text before = GameObject.FindGameObjectWithTag("level_before").GetComponent<Text>();
        // RepeatPosAndVo sets this flag on a level change; the level text is highlighted once and
        // the flag is cleared.
        if (PlayerPrefs.GetInt("NBackRank_level_change") == 1)
        {
            PlayerPrefs.SetInt("NBackRank_level_change", 0);
            level.color = Color.red;
            level.fontSize += 50;
        }
        MoveTo MT = FindObjectOfType<MoveTo>();
        level.text = "" + lev;
        before.text = "当前等级 : ";
        effect_audio.clip = myMusicOther[2];
        #region 倒计时
        yield return new WaitForSeconds(1F);
        GameObject countDownObj = GameObject.FindGameObjectWithTag("倒计时");//3
        effect_audio.Play();
        // Each number prefab is destroyed after 1 s, so only one countdown digit is visible at a
        // time.
        Destroy(Instantiate(countDown[2], countDownObj.transform.position, Quaternion.identity), 1);
        yield return new WaitForSeconds(1F);//2
        Destroy(Instantiate(countDown[1], countDownObj.transform.position, Quaternion.identity), 1);
        effect_audio.Play();
        yield return new WaitForSeconds(1F);//1
        Destroy(Instantiate(countDown[0], countDownObj.transform.position, Quaternion.identity), 1);
        effect_audio.Play();
        yield return new WaitForSeconds(1F);
        #endregion
        effect_audio.clip = myMusicOther[3];
        effect_audio.Play();
        yield return new WaitForSeconds(0.8F);
        MT.ToBack();
        effect_audio.clip = myMusicOther[4];
        effect_audio.Play();
        yield return new WaitForSeconds(2.5F);
        MT.ToLeave();
        // On the first round RepeatPosAndVo skips showButton, so the button is moved back exactly
        // once.
        showButton();
        RepeatPosAndVo(Position, Voice);
    }
    #region 初始化
    void Init()
    {
        right.text = "0";
        wrong.text = "0";
        if (OnlyVoi)
        {
            rightVoi = 0;
            wrongVoi = 0;
            VoiYes = false;
            VoiClickNum = 0;
        }
        else
        {
            rightPos = 0;
            wrongPos = 0;
            PosYes = false;
            PosClickNum = 0;
        }
    }
    /// <summary>
    /// Fills arr with 5 distinct values from 0 to 19 and sorts them. For example, {14, 2, 7, 19, 5}
    /// becomes {2, 5, 7, 14, 19}, and lastNumBig rises to 19 if it was lower.
    /// </summary>
    void creatDot(ref List<int> arr)
    {
        while (true)
        {
            if (arr.Count() >= 5) break;
            int dot = UnityEngine.Random.Range(0, 20);
            if (!arr.Exists(t => t == dot))
            {
                arr.Add(dot);
            }
        }
        arr.Sort((x, y) => { return x.CompareTo(y); });
        int lastnum = arr[arr.Count - 1];
        if (lastnum > lastNumBig)
        {
            lastNumBig = lastnum;
        }
    }
    #endregion
    #region 重复
    void RepeatPosAndVo(GameObject Position, GameObject Voice)
    {
        times++;
        // The grid of number objects is built only on the first call, and only for the position
        // track.
        if (times < 2 && OnlyPos )
        {
            showIns();
        }
        // times was just incremented, so with timesNumber 1 the first call plays a round and the
        // second call scores the game.
        if (times <= timesNumber)
        {
            clearList();
            if (times > 1)
            {
                showButton();
            }
            if (OnlyVoi)
            {
                List<int> voiArr = new List<int>();
                creatDot(ref voiArr);
                creatArr(assets.Length, voiArr, ref brrVoi, ref crrVoi);
            }
            else
            {
                // RoundOver moves Border to x 100; it is returned to the origin for each new
                // round.
                Border.transform.position = new Vector3(0, 0);
                List<int> numArr = new List<int>();
                creatDot(ref numArr);
                // Nine possible cells, matching the child indices that PosAndVo looks up.
                creatArr(9, numArr, ref brr, ref crr);
            }
            // The first stimulus comes after 1 s, then one every 2.5 s until DealEnd calls
            // CancelInvoke.
            InvokeRepeating("PosAndVo", 1f, 2.5f);
        }
        else
        {
            // One winning round is enough for a rise; otherwise the rating drops.
            if (winCount >= 1)
            {
                print(elo + "Voice  elo上升");
                eloUpDeal();
            }
            else
            {
                eloDownDeal();
            }

            string dan = GameManager.GetDan("NBackRank");
            // Bounds for the current dan: demotion below elos[0], promotion above elos[1], but
            // only once elo is at least 200.
            int[] elos = GameManager.Dictionary_master[dan];
            if (elo >= 200 && elo > elos[1])
            {
                lev++;
                PlayerPrefs.SetInt("NBackRank_level_change", 1);
                PlayerPrefs.SetString("dan_NBackRank", CheckDan(dan, 1));
            }
            else if (elo < elos[0])
            {
                // The level never drops below 1, but the dan is still lowered, and CheckDan clamps
                // it at the first entry.
                if (lev > 1)
                {
                    lev--;
                    PlayerPrefs.SetInt("NBackRank_level_change", 1);
                }
                PlayerPrefs.SetString("dan_NBackRank", CheckDan(dan, -1));
            }
            PlayerPrefs.SetInt("elo_NBackRank", elo);
            print("完成后elo为" + elo);
            StartCoroutine(NextRankGame());
        }
    }
    #endregion
    #region 生成
    /// <summary>
    /// The first lev values are random. Each later position i copies brr[i - lev] when i - lev is
    /// in arr, and otherwise gets a random value that differs from it. Example: lev 1, arr {2, 5,
    /// 7, 14, 19}, lastNumBig 19. Then brr gets 1 + 21 = 22 values, brr[3] equals brr[2], and crr
    /// is {3, 6, 8, 15, 20}.
    /// </summary>
    void creatArr(int num, List<int> arr, ref List<int> brr, ref List<int> crr)
    {
        int n = 0;
        int ran;
        do
        {
            ran = UnityEngine.Random.Range(0, num);
            brr.Add(ran);
            n++;
        } while (n < lev);
        // Runs from lev to lastNumBig + lev + 1 inclusive, so brr ends with lastNumBig + lev + 2
        // entries and every value in arr + lev is a valid index.
        for (int i = lev; i <= lastNumBig + lev + 1; i++)
        {
            if (arr.Exists(t => t == i - lev))
            {
                brr.Add(brr[i - lev]);//前lev位随机生成，之后与其前lev位相同
            }
            else
            { 
                //不匹配，且不等于前lev个数
                ran = UnityEngine.Random.Range(0, num);
                // The reroll makes non-target positions differ from the value lev back, so only
                // the indices in crr are matches.
                while (ran == brr[i- lev])
                {
                    ran = UnityEngine.Random.Range(0, num);
                }
                brr.Add(ran);
            }
        }
        foreach (int i in arr)//+level为要答对的题
        { crr.Add(i + lev); }
    }
    #endregion
    #region 设置当前分数　　
    void eloDownDeal()
    {
        // A loss halves the streak value stored in NB_eloSpeed, with integer division, so 3
        // becomes 1.
        int speed = PlayerPrefs.GetInt("NB_eloSpeed");
        PlayerPrefs.SetInt("NB_eloSpeed", speed / 2);
        // Example: a score of 40 gives (100 - 40) * 20 / 400 = 3, so elo drops by 3. Elo is
        // clamped at 0 below.
        elo -= Mathf.RoundToInt((100 - ScoreShow) * 20 / 400);
        print("败 !");
        print("elo" + elo);
        if (elo < 0)
        {
            elo = 0;
        }
    }
    void eloUpDeal()
    {
        int speed = PlayerPrefs.GetInt("NB_eloSpeed");
        PlayerPrefs.SetInt("NB_eloSpeed", speed+1);
        // The bonus uses the streak before the increment and is capped at 35. Example: streak 2
        // and score 80 give 80 * 20 / 400 + 10 = 14.
        int bonus = speed * 5;
        bonus = bonus <= 35 ? bonus : 35;
        elo += Mathf.RoundToInt(ScoreShow * 20 / 400 + bonus);
        print("胜 !");
        print("elo" + elo);
    }
    IEnumerator NextRankGame()
    {
        yield return new WaitForSeconds(1F);
        // With no game left in RankGames, the finish panel is shown and the DanShow scene is
        // loaded.
        if (GameManager.RankGames.Count == 0)
        {
            PlayerPrefs.SetInt("ISFinishRank", 0);
            yield return new WaitForSeconds(1F);
            effect_voice(5);
            Finish fi = FindObjectOfType<Finish>();
            fi.ShowFinish();
            yield return new WaitForSeconds(2F);
            fi.hidden();
            GameManager.goToTheScene("DanShow");
        }
        else
        {
            yield return new WaitForSeconds(1.5F);
            // Moves the next entry from RankGames into CurrentRankGames, loads scene0, then loads
            // that game's scene.
            GameManager.CurrentRankGames.Add(GameManager.RankGames.Pop());
            GameManager.goToTheScene("scene0");
            GameManager.goToTheScene(GameManager.CurrentRankGames[GameManager.CurrentRankGames.Count - 1]);
        }
    }

    void showIns()
    {
        for (int i = 0; i < 3; i++)
        {
            for(int  j=0;j<3; j++)
            {
                int num;
                if (elo>=140) {
                    num = UnityEngine.Random.Range(0, numbers.Length);
                }
                else {
                    num = 1;
                }
                // Builds a 3 by 3 grid with x at -1.85, 0.15, 2.15 and y at -1.7, 0.3, 2.3.
                // Objects start inactive under parentObject. Below elo 140, every cell uses prefab
                // 1.
                GameObject numShow = Instantiate(numbers[num], new Vector3(i * 2 - 1.85f, j * 2 - 1.7f), Quaternion.identity);
                numShow.SetActive(false);
                numShow.transform.SetParent(parentObject.transform);
            }
        }
    }
    void clearList()
    {
        // Only the active track's lists exist, since Awake creates the other pair only for the
        // other track.
        if(OnlyVoi) {
            brrVoi.Clear();
            crrVoi.Clear();
            IndexV = 0;
        }
        else {
            brr.Clear();
            crr.Clear();
            IndexP = 0;
        }
    }
    public bool WaitForguideEnd()
    {
        if (NB_guide_over)
            return true;
        return false;
    }
    #endregion
    #region 位置、语音同时
    void PosAndVo()
    {
        if (OnlyVoi)
        {
            VoiClickNum = 0;
            // Reading the value before the end check is valid because DealEnd stops the repeating
            // call once IndexV passes the last index.
            VoiIndex = brrVoi[IndexV];
            // A target flag still set from the previous clip counts as a wrong answer before the
            // flag is set for this clip.
            if (VoiYes)
            {
                wrongVoi++;
                wrong.text = "" + (wrongPos + wrongVoi);
            }
            VoiYes = false;
            if (crrVoi.Contains(IndexV))
            {
                VoiYes = true;
            }
            ad.clip = myMusicArray[VoiIndex];
            ad.Play();
            IndexV++;
            // True right after the last element has been played; DealEnd then ends the round.
            if (IndexV > brrVoi.Count() - 1)
            {
                DealEnd();
                return;
            }
        }
        else {
            PosClickNum = 0;
            int num = brr[IndexP];
            // Value num selects a child of the object tagged nullObject, so that object needs at
            // least 9 children for values 0 to 8. HideCell deactivates it after 1 s.
            GameObject One = GameObject.FindGameObjectWithTag("nullObject").transform.GetChild(num).gameObject;
            One.SetActive(true);
            PosIndex = num;
            if (PosYes)
            {
                wrongPos++;
                wrong.text = "" + (wrongPos + wrongVoi);
            }
            PosYes = false;
            if (crr.Contains(IndexP))
            {
                PosYes = true;
            }
            StartCoroutine(HideCell(One));
            IndexP++;
            if (IndexP > brr.Count() - 1)
            {
                DealEnd();
            }
        }
    }
    void DealEnd()
    {
        // CancelInvoke stops every pending Invoke on this component, including the repeating
        // PosAndVo.
        CancelInvoke();
        // The static counters are passed by value, so RoundOver scores them as they are at this
        // moment.
        StartCoroutine(RoundOver(rightPos, rightVoi, wrongPos, wrongVoi));
    }

    //上消失
    IEnumerator HideCell(GameObject One)
    {
        yield return new WaitForSeconds(1);
        One.SetActive(false);
    }
    #endregion
    IEnumerator RoundOver(int rightPos, int rightVoi, int wrongPos, int wrongVoi)
    {
        yield return new WaitForSeconds(2.5f);
        hiddenButton();
        Border.transform.position = new Vector3(100, 0);
        Text ScoreText = GameObject.FindGameObjectWithTag("Score").GetComponent<Text>();
        fade_in_out fade = FindObjectOfType<fade_in_out>();
        MoveTo MT = FindObjectOfType<MoveTo>();
        // Example: 4 right and 1 wrong give round(400 / 5) = 80.
        ScoreShow = Mathf.Round((rightPos + rightVoi) * 100f / (rightPos + rightVoi + wrongVoi + wrongPos));
        Text levelText = GameObject.FindGameObjectWithTag("level").GetComponent<Text>();
        Text levelText_before = GameObject.FindGameObjectWithTag("level_before").GetComponent<Text>();
        yield return new WaitForSeconds(1F);
        // The same compare as jugeScore, so a score of exactly 70 is a win with the praise text.
        if (ScoreShow >= winRate)
        {
            // Example: a score of 85 gives (85 - 70) * 100 / 30 = 50, so there is a 50% chance of
            // clip 0, otherwise clip 7.
            winCount++;
            int num = (int)((ScoreShow - winRate) * 100d / (100d - winRate));
            if (CreateRandom(num))
            {
                effect_voice(0);
            }
            else {
                effect_voice(7);
            }
            levelText.text = "" + lev;
            levelText_before.text = "当前等级 : ";
        }
        else
        {
            // Example: a score of 35 gives (70 - 35) * 100 / 70 = 50, so there is a 50% chance of
            // clip 8, otherwise clip 6 after 1.5 s.
            int num = (int)((winRate - ScoreShow) * 100d / winRate);
            if (CreateRandom(num))
            {
                effect_voice(8);
            }
            else {
                StartCoroutine(PlayVoice6());
            }
            levelText.text = "" + lev;
            levelText_before.text = "当前等级 : ";
        }
        ScoreText.text = jugeScore(ScoreShow);
        fade.UI_fade_in();
        yield return new WaitForSeconds(6F);
        fade.UI_fade_out();
        yield return new WaitForSeconds(.5f);
        Init();
        // The countdown plays only when another round remains; with timesNumber 1 it is skipped.
        if (times < timesNumber)
        {
            #region 倒计时
            effect_audio.clip = myMusicOther[2];
            yield return new WaitForSeconds(1F);
            GameObject countDownObj = GameObject.FindGameObjectWithTag("倒计时");//3
            effect_audio.Play();
            Destroy(Instantiate(countDown[2], countDownObj.transform.position, Quaternion.identity), 1);
            yield return new WaitForSeconds(1F);//2
            Destroy(Instantiate(countDown[1], countDownObj.transform.position, Quaternion.identity), 1);
            effect_audio.Play();
            yield return new WaitForSeconds(1F);//1
            Destroy(Instantiate(countDown[0], countDownObj.transform.position, Quaternion.identity), 1);
            effect_audio.Play();
            yield return new WaitForSeconds(1F);
            #endregion
            effect_voice(3);
            yield return new WaitForSeconds(.8f);
            MT.ToBack();
            effect_voice(4);
            yield return new WaitForSeconds(2f);
            MT.ToLeave();
        }
        // This call increments times past timesNumber, so after the last round it updates the
        // rating instead of starting a round.
        RepeatPosAndVo(Position, Voice);
    }
    IEnumerator PlayVoice6()
    {
        yield return new WaitForSeconds(1.5F);
        effect_voice(6);
    }
    //评价
    public string levelUpWords() {
        // Levels 1 to 10 each have their own list, and any other level uses the default list.
        // Range with int bounds excludes the upper bound, so every entry can be picked.
        string[] ups;
        switch (lev)
        { 
            case 1:
                ups = new string[]{"不错 !", "表现很棒 !", "表现不错嘛 !", "可以可以 !", "不错不错哦", "一切皆有可能 !", "很好很好 !", "注意力很集中 !", "状态很好 !", "不错 加油 !", "加油加油 !"};
            break;
            case 2:
                ups = new string[]{"Double kill~", "可以,加油 !", "好样的 !", "可以~", "有进步 !", "不错不错 !", "一切皆有可能 !", "很不错哦 !", "一个字 好 !", "额爱你(•⁄ω⁄•)" };
                    break;
            case 3:
                    ups = new string[]{"Triple kill !", "么么哒~", "棒棒的 !", "真不错 !", "可以哟~", "加油,很好 !", "大神指日可待哦 !", "有前途 !", "坚持就有收获 !", "一切皆有可能 !" }; 
                    break;
            case 4:
                    ups = new string[]{"Quatary kill ! !", "高手 !", "厉害 !", "(⊙o⊙)…", "哇~", "非常棒 !", "很不错 !", "有潜力", "刮目相看 !", "你真棒 !", "想向你表白~", "优秀~" };
                    break;
            case 5:
                    ups = new string[]{"大神带带我 !", "玩的有点6呢", "盘他 kill ! ! !", "高手哦 ! !", "哇,你才是最佳人选 !", "天资聪明~", "有两下子呢 !", "一切皆有可能 !", "Very Good !", "牛", "老司机~", "厉害了 !", "大神" };
                    break;
            case 6:
                    ups = new string[]{"百里挑一呀 !", "HexaKill ! !", "老司机带带我呗?", "有天赋 !", "666", "我艹 牛啊", "蛮强的 !", "大神一枚", "超级棒 !", "恭喜 一切皆有可能", "牛逼 牛逼 !", "超高手", "你好厉害唷~" };
                    break;
            case 7:
                    ups = new string[]{"准门萨选手 !", "真心强 ! ! !", "超有天赋 ! ! !", "666666666", "智商超群啊 !", "收我为徒吧 !", "崇拜 !", "请收下我的膝盖 !", "真牛逼 ! ! !", "你好厉害唷 ! ! !", "恭喜 一切皆有可能"};
                    break;
            case 8:
                    ups = new string[]{"才发现你是个天才 !", "天才 !", "天赋异禀 !", "快来围观大神 !", "天赋型选手 !", "你已经超神了 !", "超级66666666", "恭喜 一切皆有可能 !", "膜拜 ! ! !", "智力超常 !" };
                break;
            case 9:
                    ups = new string[]{"", "天才 ! ! !", "哇艹 天才降临 ! !", "大家快来围观大神 ! ! !", "门萨快要容不下你了 !", "四个字 真 !心 !牛 !逼", "666666666666", "大家快来看 ! ! ! !", "一切皆有可能" };
                break;
            case 10:
                    ups = new string[]{"真 ! ! !心 ! ! !牛 ! ! !逼", "请收下我们的膝盖 ! ! !", "万里挑一的人才 !", "你不是神仙吧???", "快来围观神仙 !", " ! ! !天才 ! ! !", "最强大脑 ! ! !", "传说中的人物 ! ! !", "你已经可以1打9了 ! ! !", "超高智商选手 ! ! !", "对面已经被你团灭了 ! ! !", "一切皆有可能" };
                break;
            default:
                    ups = new string[]{"神仙下凡 ! ! !", "神仙驾到 ! ! !", "万里无一的人才 !", "你应该是神仙 !", "这不科学呀 ! ! !", "天才中的天才 !", "脑力逆天了 ! ! !", "传说中的传说 ! ! ! ! !", "大罗神仙一枚 ! ! !", "我等凡人佩服 ! ! !", "你是人吗? ! ! !", "一切皆有可能"};
                break;
        }
        return ups[UnityEngine.Random.Range(0, ups.Length)];
    }
    public string levelDownWords() {
        // Picked for scores from 10 up to below winRate.
        string[] downs = new string[]{"适当休息休息", "还有机会 !", "调整下状态", "冷静一下", "加油 !加油 !", "你可以的 !", "这次表现比较差", "加油 !", "加油加油 !", "别着急 !", "记清楚哦 !", "一切皆有可能 !", "没关系,下次表现好点吧", "再接再厉 !"};
        return downs[UnityEngine.Random.Range(0, downs.Length)];
    }
    public string BadWords()
    {
        string[] bads = { ".", "给你个眼神自己体会→_→", "无语", "担忧 !", "...", "睡着了吧?", "洗洗睡吧..", "在吗?", ">_<", "(︶︿︶)", "@_@", "整蒙了啊?" };
        return bads[UnityEngine.Random.Range(0, bads.Length)];
    }
    int  winRate = 70;
    public string jugeScore(float score)
    {
        string str;
        // At or above 70 the text comes from levelUpWords, below 10 from BadWords, and otherwise
        // from levelDownWords.
        if (score >= winRate)
        {
            str = levelUpWords();
        }
        else if (score < 10)//当分数过低
        {
            str = BadWords() ;
        }
        else
        {
            str = levelDownWords();
        }
        return str;
    }
    public void effect_voice(int n){
        // n must be 0 to 8, the indices filled in Awake.
        effect_audio.clip = myMusicOther[n];
        effect_audio.Play();
    }
    public bool PosClickAble()
    {
        // Allows one click per stimulus, and only while the round count has not passed
        // timesNumber.
        if (PosClickNum<1 && times <= timesNumber)
        {return true;}
        return false;
    }
    public bool VoiClickAble()
    {
        if (VoiClickNum < 1 && times <= timesNumber)
        {return true; }
        return false;
    }
    public void showNoise()
    {
        // Plays the noise clip on the canvas audio source with a 22% chance.
        if (CreateRandom(22))
        {
            Read_audio_noise.clip = myMusicOther[1];
            Read_audio_noise.Play();
        }
    }

    public void showButton()
    {
        // Only the active track's button is brought back.
        if (OnlyVoi)
        {
            moveBack(Voice);
        }
        else { 
            moveBack(Position);
        }
    }
    public void hiddenButton()
    {
        // Both buttons are moved, so the inactive track's button moves another 2000 further each
        // time this is called.
        moveAway(Position);
        moveAway(Voice);
    }
    void moveAway(GameObject g)
    {
        Vector3 localPos = g.transform.localPosition;
        localPos.x += 2000;
        g.transform.localPosition = localPos;
    }
    void moveBack(GameObject g)
    {
        Vector3 localPos = g.transform.localPosition;
        localPos.x -= 2000;
        g.transform.localPosition = localPos;
    }
    //随机创建：输入0-100内的自然数n，有n%的概率产生
    public bool CreateRandom(int n)
    {
        // Range(0,100) yields 0..99, and the check is ">= n", so n 0 never wins and n 100 or
        // more always wins.
        if (UnityEngine.Random.Range(0, 100) >= n) return false;
        return true;
    }
    /// <summary>
    /// 游戏中的某个项目加/减几个等级
    /// </summary>
    /// <param name="str">当前段位名称</param>
    /// <param name="n">加减多少个等级</param>
    /// <returns>加减后的段位名称</returns>
    public string CheckDan(string str, int n)
    {
        // Example: with 5 dans, index 4 and n 1 give 5, which is clamped to 4. A name missing from
        // the list gives IndexOf -1, which ends at index 0 for n 1 or -1.
        List<string> list = GameManager.AllDan();
        int index = list.IndexOf(str);
        if (index + n < 0)
        {
            index = 0;
        }
        else if (index + n >= list.Count)
        {
            index = list.Count - 1;
        }
        else
        {
            index = index + n;
        }
        return list[index];
    }
}
