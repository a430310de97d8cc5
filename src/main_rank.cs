/*
 * Runs one ranked dual n-back session. Each tick lights a 3x3 grid cell and plays a voice clip,
 * and the player must flag when either one repeats the item lev steps earlier. Awake loads
 * prefabs, clips and scene objects. Start either runs a timed guide and waits for NB_guide_over,
 * or goes straight to DoNext, which counts down and calls RepeatPosAndVo. That method builds both
 * sequences, and PosAndVo steps through them until RoundOver scores the round and calls
 * RepeatPosAndVo again, which then updates elo and dan in PlayerPrefs and loads the next ranked
 * scene.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;


public class main_rank : MonoBehaviour
{
    /// <summary>
    /// Number of rounds started in this session. RepeatPosAndVo increments it and treats a value
    /// above timesNumber as the end of the session.
    /// </summary>
    public static int times;
    /// <summary>
    /// Rounds per session; DoNext sets it to 1.
    /// </summary>
    public static int timesNumber;
    /// <summary>
    /// Largest match offset produced by creatDot so far. creatArr uses it to set the sequence
    /// length, so every chosen offset lands inside the sequence. It only grows while this component
    /// lives.
    /// </summary>
    private int lastNumBig;
    public static int lev;
    /// <summary>
    /// IndexP and IndexV point at the next entry of the position and voice sequences. PosClickNum
    /// and VoiClickNum count clicks within the current stimulus and are reset at every PosAndVo
    /// tick.
    /// </summary>
    public static int IndexP = 0, IndexV = 0, PosClickNum, VoiClickNum;
    public Text right, wrong;
    /// <summary>
    /// Running tallies for the current round. RoundOver takes a copy of them when the sequence
    /// ends, and Init zeroes them.
    /// </summary>
    public static int rightPos, rightVoi, wrongPos, wrongVoi;
    /// <summary>
    /// True while the current stimulus is a position or voice match. PosAndVo counts a flag that is
    /// still set at the next tick as a wrong answer.
    /// </summary>
    public static bool PosYes = false, VoiYes = false;
    public bool NB_guide_over;
    /// <summary>
    /// brr and brrVoi hold the position and voice sequences. crr and crrVoi hold the indexes in
    /// them that repeat the entry lev steps back.
    /// </summary>
    private List<int> brr, brrVoi, crr, crrVoi;
    public GameObject[] numbers;
    public GameObject parentObject, Position, Voice, Border, P_child_0, P_child_1, V_child_0, V_child_1;
    public AudioSource ad, effect_audio, Read_audio_noise;
    public AudioClip[] myMusicArray, myMusicOther;
    private AudioClip[] assets;
    public GameObject[] countDown;
    /// <summary>
    /// Percentage score at or above which a round counts as a win.
    /// </summary>
    private int winRate = 70;
    /// <summary>
    /// Cell and clip indexes of the stimulus PosAndVo presented last.
    /// </summary>
    private static int PosIndex = -1, VoiIndex = -1;
    /// <summary>
    /// Rounds won. RepeatPosAndVo raises elo when it is at least 1 and lowers it otherwise.
    /// </summary>
    private int winCount;
    /// <summary>
    /// Rating read in Awake. It decides the level and which extra difficulty features turn on, and
    /// it is written back to PlayerPrefs after the session.
    /// </summary>
    private int elo;
    /// <summary>
    /// Percentage of correct answers in the last round, set in RoundOver and used by both elo
    /// updates.
    /// </summary>
    private float ScoreShow;
    private Canvas canvas;
    private StepController stepController;

    public main_rank Instance;

    private void Awake()
    {
        // A rating under 100 disables this component before any setup, so Start, and with it the
        // whole session, does not run while it stays disabled.
        elo = GameManager.GetElo("NBackRank");
        if (elo < 100) { enabled = false; return; }
        Instance = this;
        // Five cell prefabs; showIns picks among them once the rating allows.
        numbers = new GameObject[5];
        for (int i = 0; i < numbers.Length; i++)
        {
            numbers[i] = Resources.Load<GameObject>("Prefabs/nback/fn" + i);

        }
        crrVoi = new List<int>();
        crr = new List<int>();
        brrVoi = new List<int>();
        brr = new List<int>();
        Read_audio_noise = GameObject.Find("Canvas").GetComponent<AudioSource>();
        parentObject = GameObject.Find("nullObject_effect");
        effect_audio = parentObject.GetComponent<AudioSource>();
        ad = GetComponent<AudioSource>();
        //音频
        assets = Resources.LoadAll<AudioClip>("Voice/readVoice");
        myMusicArray = new AudioClip[assets.Length];
        for (int i = 0; i < assets.Length; i++)
        {
            myMusicArray[i] = assets[i];
        }
        //Score
        right = GameObject.FindGameObjectWithTag("rightScore").GetComponent<Text>();
        wrong = GameObject.FindGameObjectWithTag("wrongScore").GetComponent<Text>();
        // Effect clips addressed by index through effect_voice: 2 is the countdown tick and 3 and
        // 4 follow it, 1 is the showNoise clip, 5 plays at the finish, 0 and 7 after a win, and 8
        // and 6 after a loss.
        myMusicOther = new AudioClip[9];
        myMusicOther[0] = Resources.Load<AudioClip>("Voice/applaud");
        myMusicOther[1] = Resources.Load<AudioClip>("Voice/干扰音");
        myMusicOther[2] = Resources.Load<AudioClip>("Voice/daojishi");
        myMusicOther[3] = Resources.Load<AudioClip>("Voice/start");
        myMusicOther[4] = Resources.Load<AudioClip>("Voice/嗖一声");
        myMusicOther[5] = Resources.Load<AudioClip>("Voice/finished");
        myMusicOther[6] = Resources.Load<AudioClip>("Voice/你可以的");
        myMusicOther[7] = Resources.Load<AudioClip>("Voice/轻松");
        myMusicOther[8] = Resources.Load<AudioClip>("Voice/加油");

        // Three countdown prefabs, shown from the last to the first, one second apart.
        countDown = new GameObject[3];
        for (int i = 0; i < countDown.Length; i++)
        {
            countDown[i] = Resources.Load<GameObject>("Prefabs/nback/123_" + i);
        }
        P_child_0 = Resources.Load<GameObject>("Prefabs/nback/position0");
        P_child_1 = Resources.Load<GameObject>("Prefabs/nback/position1");
        V_child_0 = Resources.Load<GameObject>("Prefabs/nback/voice0");
        V_child_1 = Resources.Load<GameObject>("Prefabs/nback/voice1");
        Border = GameObject.FindGameObjectWithTag("Border");
        Position = GameObject.FindGameObjectWithTag("PositionButton");
        Voice = GameObject.FindGameObjectWithTag("VoiceButton");
        // Each button gets two variant children, and the second starts hidden. PosAndVo later
        // swaps which of the button's first two children is active.
        Instantiate(P_child_0, Position.transform.position, Quaternion.identity).transform.SetParent(Position.transform);
        GameObject tempP = Instantiate(P_child_1, Position.transform.position, Quaternion.identity);
        tempP.transform.SetParent(Position.transform);
        tempP.SetActive(false);
        Instantiate(V_child_0, Voice.transform.position, Quaternion.identity).transform.SetParent(Voice.transform);
        GameObject tempV = Instantiate(V_child_1, Voice.transform.position, Quaternion.identity);
        tempV.transform.SetParent(Voice.transform);
        tempV.SetActive(false);

    }
    void Start()
    {
        // In guided mode the round waits inside AfterGuide until NB_guide_over becomes true.
        // Otherwise it starts at once.
        if (!GameManager.isGuiding)
        {
            StartCoroutine(DoNext());
        }
        else
        {
            StartCoroutine(AfterGuide());
            StartToGuide();
        }
    }

    private void GuideHide()
    {
        GameManager.Hide(GameObject.Find("Canvas/Mask").gameObject);
        GameObject[] obj = GameObject.FindGameObjectsWithTag("NBGuideOBs");
        foreach (GameObject item in obj)
        {
            GameManager.Hide(item);
        }
    }

    //开始引导
    private void StartToGuide()
    {
        // canvas is assigned here, after Start has already launched AfterGuide. This works because
        // AfterGuide only uses canvas after its first yield.
        canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
        stepController = FindObjectOfType<StepController>();
        GameManager.SetCanvasModel(canvas, RenderMode.ScreenSpaceOverlay);
        OpenGuideUI();
        //移动过后顺次执行
        Invoke("GuideBegin", 0.5f);

    }

    /// <summary>
    /// The guide steps are chained with Invoke by method name. Step 0 runs 0.5 s after the guide
    /// opens, and the later steps follow after 5, 6 and 5 seconds. Renaming any of these methods
    /// breaks the chain without a compile error.
    /// </summary>
    private void GuideBegin()
    {
        stepController.ExcuteStep(0);
        Invoke("DoSecondStep", 5f);
    }

    void OpenGuideUI()
    {
        GameManager.Show(GameObject.Find("Canvas/Mask").gameObject);
        GameManager.Show(GameObject.Find("语音").gameObject);
        GameManager.Show(GameObject.Find("位置").gameObject);
    }

    private void DoSecondStep()
    {
        stepController.ExcuteNextStep("NB_ButtonInstruction");
        Invoke("DoThirdStep", 6f);
    }
    private void DoThirdStep()
    {
        stepController.ExcuteNextStep("NB_ButtonPositionShow");
        Invoke("DoFourthStep", 5f);
    }
    private void DoFourthStep()
    {
        stepController.ExcuteNextStep("NB_VoiceInstruction");
    }

    /// <summary>
    /// Keeps the buttons hidden while the guide runs and polls WaitForguideEnd every frame until
    /// NB_guide_over is set from outside. It then removes the guide objects, returns the canvas to
    /// world space and starts the session.
    /// </summary>
    public IEnumerator AfterGuide()
    {
        hiddenButton();
        yield return new WaitUntil(WaitForguideEnd);
        GuideHide();
        GameManager.SetCanvasModel(canvas, RenderMode.WorldSpace);
        StartCoroutine(DoNext());
    }

    IEnumerator DoNext()
    {
        // Derives the level from the rating: elo 250 gives 2, and anything below 200, including
        // the minimum of 100 that Awake accepts, gives 1.
        times = 0;
        timesNumber = 1;
        int lev_temp = elo / 100;
        lev = lev_temp > 0 ? lev_temp : 1;
        Init();
        if (!GameManager.isGuiding)
        {
            // In guided mode AfterGuide has already hidden the buttons. Hiding them twice would push
            // them 4000 units away, and showButton only brings them back 2000.
            hiddenButton();
        }
        //级别升级提示
        Text level = GameObject.FindGameObjectWithTag("level").GetComponent<Text>();
        Text level_before = GameObject.FindGameObjectWithTag("level_before").GetComponent<Text>();
        // A level change recorded by the previous session is shown once, as a red label 50 points
        // larger, and the flag is cleared.
        if (PlayerPrefs.GetInt("NBackRank_level_change") == 1)
        {
            PlayerPrefs.SetInt("NBackRank_level_change", 0);
            level.color = UnityEngine.Color.red;
            level.fontSize = level.fontSize + 50;
        }
        MoveTo MT = FindObjectOfType<MoveTo>();
        level.text = lev + "";
        level_before.text = "当前等级 : ";
        effect_audio.clip = myMusicOther[2];

        // Countdown: each second a tick plays and a prefab appears that destroys itself after 1
        // second, from countDown[2] down to countDown[0]. The start clip follows, then ToBack and,
        // 2.5 seconds later, ToLeave on the MoveTo object.
        yield return new WaitForSeconds(1f);
        GameObject countDownObj = GameObject.FindGameObjectWithTag("倒计时");
        effect_audio.Play();
        Destroy(Instantiate(countDown[2], countDownObj.transform.position, Quaternion.identity), 1);
        yield return new WaitForSeconds(1f);
        Destroy(Instantiate(countDown[1], countDownObj.transform.position, Quaternion.identity), 1);
        effect_audio.Play();
        yield return new WaitForSeconds(1f);
        Destroy(Instantiate(countDown[0], countDownObj.transform.position, Quaternion.identity), 1);
        effect_audio.Play();
        yield return new WaitForSeconds(1f);
        effect_audio.clip = myMusicOther[3];
        effect_audio.Play();
        yield return new WaitForSeconds(0.8f);
        MT.ToBack();
        effect_audio.clip = myMusicOther[4];
        effect_audio.Play();
        yield return new WaitForSeconds(2.5f);
        MT.ToLeave();
        // The buttons come back only now, and then the first round is built and started.
        showButton();
        RepeatPosAndVo(Position, Voice);
    }

    public bool WaitForguideEnd()
    {
        if (NB_guide_over)
        {
            return true;
        }
        else
        {
            return false;
        }

    }

    /// <summary>
    /// After a 1 s pause, an empty RankGames ends the ranked run: ISFinishRank is set to 0, the
    /// finish clip and panel show for 2 seconds, and the DanShow scene loads. Otherwise the next
    /// game is popped into CurrentRankGames, and the scene named by that list's last entry is
    /// loaded.
    /// </summary>
    IEnumerator NextRankGame()
    {
        yield return new WaitForSeconds(1f);
        if (GameManager.RankGames.Count == 0)
        {
            PlayerPrefs.SetInt("ISFinishRank", 0);
            yield return new WaitForSeconds(1f);
            effect_voice(5);
            Finish fi = FindObjectOfType<Finish>();
            fi.ShowFinish();
            yield return new WaitForSeconds(2f);
            fi.hidden();
            GameManager.goToTheScene("DanShow");
        }
        else
        {
            yield return new WaitForSeconds(1.5f);
            GameManager.CurrentRankGames.Add(GameManager.RankGames.Pop());
            GameManager.goToTheScene("scene0");
            GameManager.goToTheScene(GameManager.CurrentRankGames[GameManager.CurrentRankGames.Count - 1]);
        }
    }


    /// <summary>
    /// Zeroes the tallies, match flags and click counts and clears both score labels. It runs
    /// before the first round and after each RoundOver.
    /// </summary>
    void Init()
    {
        rightPos = 0;
        rightVoi = 0;
        wrongPos = 0;
        wrongVoi = 0;
        PosYes = false;
        VoiYes = false;
        PosClickNum = 0;
        VoiClickNum = 0;
        right.text = "0";
        wrong.text = "0";
    }

    void RepeatPosAndVo(GameObject Position, GameObject Voice)
    {
        // Only the first call spawns the 3x3 grid. A call that pushes times past timesNumber ends
        // the session instead of starting a round.
        times += 1;
        if (times < 2)
        {
            showIns();
        }
        if (times <= timesNumber)
        {
            // Sequences and indexes are cleared, and the border returns to the origin from x =
            // 100, where RoundOver moved it at the end of the previous round.
            clearList();
            Border.transform.position = Vector3.zero;
            // Rounds after the first bring the buttons back here, because RoundOver hid them.
            // DoNext shows them for the first round.
            if (times > 1)
            {
                print("执行");
                showButton();
            }
            List<int> Ppt = new List<int>();
            List<int> Vpt = new List<int>();
            // Both offset sets are built before either sequence, so lastNumBig already covers both
            // maxima and the two sequences get the same length.
            creatDot(ref Ppt);
            creatDot(ref Vpt);
            // The position sequence uses values 0 to 8, one per grid cell, with matches at the
            // offsets in Vpt. The voice sequence indexes the loaded clips, with matches at the
            // offsets in Ppt.
            creatArr(9, Vpt, ref brr, ref crr);
            creatArr(assets.Length, Ppt, ref brrVoi, ref crrVoi);
            // The first stimulus comes after 1 second, then one every 2.5 seconds. From a rating
            // of 440 a noise check also runs every 2 seconds. Both repeats stop together at
            // CancelInvoke in PosAndVo.
            InvokeRepeating("PosAndVo", 1f, 2.5f);
            if (elo >= 440)
            {
                InvokeRepeating("showNoise", 1f, 2f);
            }
        }
        else
        {
            // End of session: any win counted by this component raises elo, otherwise elo falls.
            if (winCount >= 1)
            {
                eloUpDeal();
            }
            else
            {
                eloDownDeal();
            }
            string dan_before = GameManager.GetDan("NBackRank");
            // range holds the elo bounds of the current dan. Above range[1], with elo at least
            // 200, the dan moves up one step and the level rises. Below range[0] the dan moves
            // down one step and the level falls, though never below 1. CheckDan clamps moves past
            // either end of the dan list.
            int[] range = GameManager.Dictionary_master[dan_before];
            if (elo >= 200 && elo > range[1])
            {
                lev += 1;
                PlayerPrefs.SetInt("NBackRank_level_change", 1);//升级了
                PlayerPrefs.SetString("dan_NBackRank", CheckDan(dan_before, +1));
            }
            else if (elo < range[0])
            {
                if (lev > 1)
                {
                    lev -= 1;
                    PlayerPrefs.SetInt("NBackRank_level_change", 1);//级别有变化
                }
                PlayerPrefs.SetString("dan_NBackRank", CheckDan(dan_before, -1));
            }
            PlayerPrefs.SetInt("elo_NBackRank", elo);
            print("完成后elo为" + elo);
            StartCoroutine(NextRankGame());
        }
    }

    /// <summary>
    /// Builds an n-back sequence in brr, with n = lev, and the indexes of its matches in crr. The
    /// first lev entries are random in 0..num-1. Each later entry i copies brr[i - lev] when i -
    /// lev is in arr; otherwise it is redrawn until it differs. Example: lev 2 and lastNumBig 17
    /// fill indexes 2 to 20, 21 entries in all, and offset 3 in arr makes brr[5] equal brr[3] and
    /// puts 5 in crr.
    /// </summary>
    private void creatArr(int num, List<int> arr, ref List<int> brr, ref List<int> crr)
    {
        int count = 0;
        int ran;
        do
        {
            ran = Random.Range(0, num);
            brr.Add(ran);
            count++;
        } while (count < lev);

        for (int i = lev; i <= lastNumBig + lev + 1; i++)
        {
            if (arr.Exists(t => t == i - lev))
            {
                brr.Add(brr[i - lev]);
            }
            else
            {
                int tempRan = Random.Range(0, num);
                // This loop needs num of at least 2; with a single choice it could never draw a
                // different value.
                while (tempRan == brr[i - lev])
                {
                    tempRan = Random.Range(0, num);
                }
                brr.Add(tempRan);
            }
        }
        // The offsets shifted by lev are exactly the sequence indexes where a match was placed.
        foreach (var item in arr)
        {
            crr.Add(item + lev);
        }
    }

    /// <summary>
    /// The win streak stored in NB_eloSpeed goes up by one, but the bonus uses the value read
    /// before the increase: 0 on the first win, then 4, up to a cap of 28 once the stored value
    /// reaches 7.
    /// </summary>
    void eloUpDeal()
    {
        int eloSpeed = PlayerPrefs.GetInt("NB_eloSpeed");
        PlayerPrefs.SetInt("NB_eloSpeed", eloSpeed+1);
        int bonus = eloSpeed * 4;
        bonus = bonus <= 28 ? bonus : 28;
        // Example: a ScoreShow of 90 with eloSpeed = 3 gives round(4.5) + 12. Mathf.Round rounds
        // halves to even, so 4.5 becomes 4 and the gain is 16.
        elo = elo + (int)Mathf.Round(ScoreShow * 20 / 400f + bonus);
        print("胜 !");
        print("elo" + elo);
    }

    void eloDownDeal()
    {
        int eloSpeed = PlayerPrefs.GetInt("NB_eloSpeed");
        // A loss cuts the streak to a quarter with integer division instead of resetting it: 7
        // becomes 1, and 3 becomes 0.
        PlayerPrefs.SetInt("NB_eloSpeed", eloSpeed / 4);
        // The loss is one twentieth of the missing percentage. A score of 40 gives 60 * 20 / 400 =
        // 3, so elo drops by 3, and it never goes below 0.
        elo = elo - Mathf.RoundToInt(((100 - ScoreShow) * 20) / 400);
        print("败 !");
        print("elo" + elo);
        if (elo < 0)
        {
            elo = 0;
        }
    }

    /// <summary>
    /// Spawns the nine grid cells hidden under parentObject, at x of -1.85, 0.15 and 2.15 and y of
    /// -1.7, 0.3 and 2.3. Below a rating of 140 every cell uses numbers[1]; from 140 on, each cell
    /// picks one of the five prefabs at random.
    /// </summary>
    void showIns()
    {
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                int index;
                if (elo >= 140)
                {
                    index = Random.Range(0, numbers.Length);
                }
                else
                {
                    index = 1;
                }
                GameObject temp = Instantiate(numbers[index], new Vector3(i * 2 - 1.85f, j * 2 - 1.7f), Quaternion.identity);
                temp.SetActive(false);
                temp.transform.SetParent(parentObject.transform);
            }
        }
    }


    /// <summary>
    /// Empties all four lists in place. creatArr appends to them, so without this the new round
    /// would extend the old sequences.
    /// </summary>
    void clearList()
    {
        brr.Clear();
        crr.Clear();
        brrVoi.Clear();
        crrVoi.Clear();
        IndexV = 0;
        IndexP = 0;
    }

    /// <summary>
    /// One stimulus tick: it scores any missed matches, shows the next cell and clip, applies
    /// random difficulty changes and ends the round after the last entry.
    /// </summary>
    void PosAndVo()
    {
        // Each tick allows one new click per button, as PosClickAble and VoiClickAble check.
        PosClickNum = 0;
        VoiClickNum = 0;
        int tV = brrVoi[IndexV];
        int ti = brr[IndexP];
        // A flag still true here means the previous stimulus was a match that nothing reset during
        // its tick, so it goes into the wrong tally as a miss.
        if (PosYes)
        {
            wrongPos += 1;
            wrong.text = (wrongPos + wrongVoi) + "";
        }
        if (VoiYes)
        {
            wrongVoi += 1;
            wrong.text = (wrongPos + wrongVoi) + "";
        }
        PosYes = false;
        VoiYes = false;
        // The cell with index ti under the object tagged nullObject shows for one second and is
        // then hidden by the local HideCell coroutine.
        GameObject One = GameObject.FindGameObjectWithTag("nullObject").transform.
            GetChild(ti).gameObject;
        One.SetActive(true);
        // crr and crrVoi hold sequence indexes, not values, so the flags are set by the current
        // index.
        if (crr.Contains(IndexP))
        {
            PosYes = true;
        }
        if (crrVoi.Contains(IndexV))
        {
            VoiYes = true;
        }

        PosIndex = ti;
        VoiIndex = tV;
        ad.clip = myMusicArray[VoiIndex];
        ad.Play();
        IEnumerator HideCell()
        {
            yield return new WaitForSeconds(1);
            One.SetActive(false);
        }

        StartCoroutine(HideCell());

        // From a rating of 340, each tick has a 15% chance to swap the two buttons' x positions.
        // From 240, each button also has its own 15% chance to switch which of its two variant
        // children is visible.
        if (elo >= 340 && CreateRandom(15))
        {
            Vector3 p = Position.transform.localPosition;
            Vector3 v = Voice.transform.localPosition;
            float temp = p.x;
            p.x = v.x;
            v.x = temp;
            Position.transform.localPosition = p;
            Voice.transform.localPosition = v;
        }
        if (elo >= 240)
        {
            if (CreateRandom(15))
            {
                GameObject start_Pb0;
                GameObject start_Pb1;
                start_Pb0 = Position.transform.GetChild(0).gameObject;
                start_Pb1 = Position.transform.GetChild(1).gameObject;
                if (start_Pb0.activeInHierarchy)
                {
                    start_Pb0.SetActive(false);
                    start_Pb1.SetActive(true);
                }
                else
                {
                    start_Pb1.SetActive(false);
                    start_Pb0.SetActive(true);
                }
            }
            if (CreateRandom(15))
            {
                GameObject start_Vo0;
                GameObject start_Vo1;
                start_Vo0 = Voice.transform.GetChild(0).gameObject;
                start_Vo1 = Voice.transform.GetChild(1).gameObject;
                if (start_Vo0.activeInHierarchy)
                {
                    start_Vo0.SetActive(false);
                    start_Vo1.SetActive(true);
                }
                else
                {
                    start_Vo1.SetActive(false);
                    start_Vo0.SetActive(true);
                }
            }
        }

        // Both indexes advance together, and the two sequences are built with the same length, so
        // they reach the end on the same tick.
        IndexP++;
        IndexV++;

        if (IndexP > Enumerable.Count(brr) - 1)
        {
            // CancelInvoke without a name stops every Invoke on this component, both PosAndVo and
            // showNoise.
            CancelInvoke();
            // RoundOver takes the tallies as parameters, so it works with their values as they
            // stood when the sequence ended.
            IEnumerator RoundOver(int rightPos, int rightVoi, int wrongPos, int wrongVoi)
            {
                yield return new WaitForSeconds(2.5f);
                hiddenButton();
                Border.transform.position = new Vector3(100, 0);
                Text Score = GameObject.FindGameObjectWithTag("Score").GetComponent<Text>();
                fade_in_out fiout = FindObjectOfType<fade_in_out>();
                MoveTo MT = FindObjectOfType<MoveTo>();
                // Example: 8 right and 2 wrong give 80. With no counted answers this is 0 / 0 in
                // float, which is NaN and fails the win test below.
                ScoreShow = Mathf.Round((rightPos + rightVoi) * 100f / (rightPos + rightVoi + wrongVoi + wrongPos));
                Text level = GameObject.FindGameObjectWithTag("level").GetComponent<Text>();
                Text level_before = GameObject.FindGameObjectWithTag("level_before").GetComponent<Text>();
                yield return new WaitForSeconds(1f);
                if (ScoreShow >= winRate)
                {
                    winCount = winCount + 1;
                    // The chance of clip 0 over clip 7 grows with the margin above winRate. A
                    // score of 80 gives round(10 * 100 / 30) = 33, so a 33 percent chance.
                    int temp = (int)Mathf.Round((ScoreShow - winRate) * 100 / (100 - winRate));
                    if (CreateRandom(temp))
                    {
                        effect_voice(0);
                    }
                    else
                    {
                        effect_voice(7);
                    }
                    level.text = lev + "";
                    level_before.text = "当前等级 : ";
                }
                else
                {
                    // The chance of clip 8 grows with the shortfall below winRate. A score of 40
                    // gives round(30 * 100 / 70) = 43 percent; otherwise clip 6 plays after 1.5
                    // seconds.
                    int temp = (int)Mathf.Round((winRate - ScoreShow) * 100 / winRate);
                    if (CreateRandom(temp))
                    {
                        effect_voice(8);
                    }
                    else
                    {
                        StartCoroutine(PlayVoice6());
                    }
                    level.text = lev + "";
                    level_before.text = "当前等级 : ";
                }
                // The message comes from jugeScore, and the score panel stays faded in for 6
                // seconds.
                Score.text = jugeScore(ScoreShow);
                fiout.UI_fade_in();
                yield return new WaitForSeconds(6f);
                fiout.UI_fade_out();
                yield return new WaitForSeconds(0.5f);
                Init();
                // A new countdown runs only while rounds remain. RepeatPosAndVo is called either
                // way, and once times has reached timesNumber that call ends the session.
                if (times < timesNumber)
                {
                    effect_audio.clip = myMusicOther[2];
                    yield return new WaitForSeconds(1f);
                    GameObject countDownObj = GameObject.FindGameObjectWithTag("倒计时");
                    effect_audio.Play();
                    Destroy(Instantiate(countDown[2], countDownObj.transform.position, Quaternion.identity), 1);
                    yield return new WaitForSeconds(1f);
                    Destroy(Instantiate(countDown[1], countDownObj.transform.position, Quaternion.identity), 1);
                    effect_audio.Play();
                    yield return new WaitForSeconds(1f);
                    Destroy(Instantiate(countDown[0], countDownObj.transform.position, Quaternion.identity), 1);
                    effect_audio.Play();
                    yield return new WaitForSeconds(1f);
                    effect_voice(3);
                    yield return new WaitForSeconds(0.8f);
                    MT.ToBack();
                    effect_voice(4);
                    yield return new WaitForSeconds(2f);
                    MT.ToLeave();
                }
                RepeatPosAndVo(Position, Voice);
            }
            StartCoroutine(RoundOver(rightPos, rightVoi, wrongPos, wrongVoi));
        }
    }

    IEnumerator PlayVoice6()
    {
        yield return new WaitForSeconds(1.5f);
        effect_voice(6);
    }

    /// <summary>
    /// A NaN score fails both tests and gets levelDownWords.
    /// </summary>
    public string jugeScore(float score)
    {
        string str;
        if (score >= winRate)
        {
            str = levelUpWords();
        }
        else if (score < 10)
        {
            str = BadWords();
        }
        else
        {
            str = levelDownWords();
        }
        return str;
    }

    /// <summary>
    /// Fills arr with five distinct random values from 0 to 19, sorted ascending, to serve as match
    /// offsets. The loop ends because the 20 candidates exceed the five needed. The largest value,
    /// always at least 4, raises lastNumBig if it is bigger.
    /// </summary>
    private void creatDot(ref List<int> arr)
    {
        while (true)
        {
            if (arr.Count() >= 5)
            {
                break;
            }
            int i = Random.Range(0, 20);
            if (!arr.Exists(t => t == i))
            {
                arr.Add(i);
            }
        }
        arr.Sort((x, y) => x.CompareTo(y));
        int tempNum = arr[arr.Count - 1];
        if (tempNum > lastNumBig)
        {
            lastNumBig = tempNum;
        }
    }
    /// <summary>
    /// Replaces whatever effect_audio is playing; n must be 0 to 8.
    /// </summary>
    public void effect_voice(int n)
    {
        effect_audio.clip = myMusicOther[n];
        effect_audio.Play();
    }

    /// <summary>
    /// True only before the first click of the current tick and while rounds remain. Once the
    /// session end pushes times past timesNumber, it stays false.
    /// </summary>
    public bool PosClickAble()
    {
        if (PosClickNum < 1 && times <= timesNumber)
        {
            return true;
        }
        return false;
    }

    public bool VoiClickAble()
    {
        if (VoiClickNum < 1 && times <= timesNumber)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Each call has a 22 percent chance to play clip 1 on the Canvas AudioSource. That source is
    /// separate from the voice source, so the noise can overlap the stimulus.
    /// </summary>
    public void showNoise()
    {
        if (CreateRandom(22))
        {
            Read_audio_noise.clip = myMusicOther[1];
            Read_audio_noise.Play();
        }
    }

    //UI按钮显示和隐藏
    public void showButton()
    {
        // The buttons are hidden by shifting them 2000 units along x rather than deactivating
        // them, so hiddenButton and showButton calls must pair up. The swap in PosAndVo exchanges
        // x values, and both buttons keep the same offset.
        Vector3 p = Position.transform.localPosition;
        Vector3 v = Voice.transform.localPosition;
        p.x -= 2000;
        v.x -= 2000;
        Position.transform.localPosition = p;
        Voice.transform.localPosition = v;
    }

    public void hiddenButton()
    {
        Vector3 p = Position.transform.localPosition;
        Vector3 v = Voice.transform.localPosition;
        p.x += 2000;
        v.x += 2000;
        Position.transform.localPosition = p;
        Voice.transform.localPosition = v;
    }

    public bool CreateRandom(int n)
    {
        // Range(0, 100) returns 0..99, so the chance of true is n in 100. Any n of 100 or
        // more is always true, and any n of 0 or less is never true.
        if (UnityEngine.Random.Range(0, 100) >= n)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Picks a random line from the list for the current lev. Any level above 10 falls to the
    /// default list.
    /// </summary>
    public string levelUpWords()
    {
        string[] strArr;
        switch (lev)
        {
            case 1:
                strArr = new string[] { "不错.加油  !", "表现很棒  !", "表现不错嘛  !", "可以 !", "很好哦", "一切皆有可能  !", "厉害厉害  !", "注意力很集中的嘛  !", "状态很好  !", "玩的很溜  !", "加油加油  !" };
                break;
            case 2:
                strArr = new string[] { "Double kill~", "可以,加油  !", "好样的  !", "可以~", "有进步  !", "不错不错  !", "一切皆有可能  !", "很不错哦  !", "一个字 好  !", "额爱你(•⁄ω⁄•)" };
                break;
            case 3:
                strArr = new string[] { "Triple kill !", "么么哒~", "棒棒的  !", "真不错  !", "可以哟~", "加油,很好  !", "大神指日可待哦  !", "有前途  !", "坚持就有收获 !", "一切皆有可能 !" };
                break;
            case 4:
                strArr = new string[] { "Quatary kill ! !", "高手  !", "厉害  !", "(⊙o⊙)…", "哇~", "非常棒  !", "很不错  !", "有潜力", "刮目相看  !", "你真棒  !", "想向你表白~", "优秀~" };
                break;
            case 5:
                strArr = new string[] { "大神带带我 !", "玩的有点6呢", "盘他 kill ! ! !", "高手哦 ! !", "哇,你才是最佳人选 !", "天资聪明~", "有两下子呢 !", "一切皆有可能 !", "Very Good  !", "牛", "老司机~", "厉害了  !", "大神" };
                break;
            case 6:
                strArr = new string[] { "百里挑一呀  !", "HexaKill ! !", "老司机带带我呗?", "有天赋 !", "666", "我艹 牛啊", "蛮强的 !", "大神一枚", "超级棒 !", "恭喜 一切皆有可能", "牛逼 牛逼 !", "超高手", "你好厉害唷~" };
                break;
            case 7:
                strArr = new string[] { "准门萨选手  !", "真心强 ! ! !", "超有天赋 ! ! !", "666666666", "智商超群啊 !", "收我为徒吧 !", "崇拜 !", "请收下我的膝盖 !", "真牛逼 ! ! !", "你好厉害唷 ! ! !", "恭喜 一切皆有可能" };
                break;
            case 8:
                strArr = new string[] { "才发现你是个天才 !", "天才 !", "天赋异禀 !", "快来围观大神 !", "天赋型选手 !", "你已经超神了 !", "超级66666666", "恭喜 一切皆有可能 !", "膜拜 ! ! !", "智力超常 !" };
                break;
            case 9:
                strArr = new string[] { "", "天才 ! ! !", "哇艹 天才降临 ! !", "大家快来围观大神 ! ! !", "门萨快要容不下你了 !", "四个字 真 !心 !牛 !逼", "666666666666", "大家快来看 ! ! ! !", "一切皆有可能" };
                break;
            case 10:
                strArr = new string[] { "真 ! ! !心 ! ! !牛 ! ! !逼", "请收下我们的膝盖 ! ! !", "万里挑一的人才 !", "你不是神仙吧???", "快来围观神仙 !", " ! ! !天才 ! ! !", "最强大脑 ! ! !", "传说中的人物 ! ! !", "你已经可以1打9了 ! ! !", "超高智商选手 ! ! !", "对面已经被你团灭了 ! ! !", "一切皆有可能" };
                break;
            default:
                strArr = new string[] { "神仙下凡 ! ! !", "神仙驾到 ! ! !", "万里无一的人才 !", "你应该是神仙 !", "这不科学呀 ! ! !", "天才中的天才 !", "脑力逆天了 ! ! !", "传说中的传说 ! ! ! ! !", "大罗神仙一枚 ! ! !", "我等凡人佩服 ! ! !", "你是人吗? ! ! !", "一切皆有可能" };
                break;
        }
        return strArr[UnityEngine.Random.Range(0, strArr.Length)];
    }

    public string levelDownWords()
    {
        string[] strArr = new string[] { "适当休息休息", "还有机会  !", "调整下状态", "冷静一下", "加油 !加油  !", "你可以的  !", "加油 !", "额...", "加油  !", "加油加油  !", "别着急  !", "记清楚哦  !", "一切皆有可能  !", "没关系,下次表现好点吧", "再接再厉  !" };
        return strArr[UnityEngine.Random.Range(0, strArr.Length)];
    }

    public string BadWords()
    {
        string[] strArr = new string[] { ".", "给你个眼神自己体会→_→", "无语", "担忧 !", "...", "睡着了吧?", "洗洗睡吧..", "在吗?", ">_<", "(︶︿︶)", "@_@", "整蒙了啊?" };
        return strArr[UnityEngine.Random.Range(0, strArr.Length)];
    }

    /// <summary>
    /// Moves n steps along the ordered dan list from str, clamped to the first and last entries:
    /// with five dans, index 4 and n = +1 stays at 4. A name missing from the list gives IndexOf
    /// -1, which ends at index 0 for n of +1 or -1.
    /// </summary>
    public string CheckDan(string str, int n)
    {
        List<string> danList = GameManager.AllDan();
        int index = danList.IndexOf(str);
        if (index + n < 0)
        {
            index = 0;
        }
        else if (index + n >= danList.Count)
        {
            index = danList.Count - 1;
        }
        else
        {
            index = index + n;
        }
        return danList[index];
    }
}
