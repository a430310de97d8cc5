/*
 * Runs a timed dual recall game over three rounds. Each stimulus lights one of nine grid cells and
 * plays one of 27 voice clips, and a stimulus is a match when it repeats the value shown lev steps
 * earlier. Start reads the saved level, and a countdown coroutine then calls RepeatPosAndVo, which
 * builds both sequences and schedules PosAndVo every 2.5 seconds. PosAndVo scores misses, shows
 * the next stimulus and, after the last one, starts a coroutine that grades the round, moves lev
 * and calls RepeatPosAndVo again. Score counters and match flags are public statics that Init
 * resets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class main : MonoBehaviour
{
    /// <summary>
    /// Counts the rounds started so far. RepeatPosAndVo increments it, and once it exceeds
    /// timesNumber (3, set in Start) the game ends and clicks are refused.
    /// </summary>
    public static int times;
    public static int timesNumber;
    /// <summary>
    /// Holds the current n, which Start loads from PlayerPrefs and which changes by one after each
    /// round. creatArray uses it as the distance between a stimulus and its match.
    /// </summary>
    public static int lev;
    /// <summary>
    /// These are the read positions in brr and brrVoi. Both advance together on each PosAndVo tick,
    /// and clearList resets them.
    /// </summary>
    public static int IndexP = 0;
    public static int IndexV = 0;
    /// <summary>
    /// PosAndVo sets these when the stimulus just shown is a match.
    /// </summary>
    public static bool PosYes = false;
    public static bool VoiYes = false;
    /// <summary>
    /// Counts the clicks in the current interval. PosAndVo zeroes both on every tick, and
    /// PosClickAble and VoiClickAble allow a click only while the count is below 1.
    /// </summary>
    public static int PosClickNum;
    public static int VoiClickNum;
    public TextMeshProUGUI right, wrong;
    public static int rightPos, rightVoi, wrongPos, wrongVoi;
    static int PosIndex = -1;
    static int VoiIndex = -1;
    /// <summary>
    /// brr and brrVoi hold the position and voice sequences, with lev + 20 values each. crr and
    /// crrVoi hold the indices in those sequences that are matches.
    /// </summary>
    List<int> brr;
    List<int> brrVoi;
    List<int> crr;
    List<int> crrVoi;
    public GameObject[] numbers;
    public GameObject parentObject;
    public GameObject Position;
    public GameObject Voice;
    public GameObject Border;
    public GameObject P_child_0;
    public GameObject P_child_1;
    public GameObject V_child_0;
    public GameObject V_child_1;
    public AudioSource ad;
    public AudioSource effect_audio;
    public AudioSource Read_audio_noise;
    public AudioClip[] myMusicArray;
    public AudioClip[] myMusicOther;
    public GameObject[] countDown;
    public main Instance;
    void Awake()
    {
        Instance = this;
        numbers = new GameObject[5];
        for (int i = 0; i < numbers.Length; i++)
        {
            // These are the five cell prefabs fn0..fn4; showIns picks one at random for each grid
            // cell.
            numbers[i] = Resources.Load<GameObject>("Prefabs/nback/fn" + i);
        }
        crrVoi = new List<int>();
        crr = new List<int>();
        brrVoi = new List<int>();
        brr = new List<int>();
        Read_audio_noise = GameObject.Find("Canvas").GetComponent<AudioSource>();
        right = GameObject.FindGameObjectWithTag("rightScore").GetComponent<TextMeshProUGUI>();
        wrong = GameObject.FindGameObjectWithTag("wrongScore").GetComponent<TextMeshProUGUI>();

        // effect_voice addresses these clips by index, so the order here decides what calls such
        // as effect_voice(0) on a level up will play.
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

        P_child_0 = Resources.Load<GameObject>("Prefabs/nback/position0");
        P_child_1 = Resources.Load<GameObject>("Prefabs/nback/position1");
        V_child_0 = Resources.Load<GameObject>("Prefabs/nback/voice0");
        V_child_1 = Resources.Load<GameObject>("Prefabs/nback/voice1");
        Border = GameObject.FindGameObjectWithTag("Border");
        Position = GameObject.FindGameObjectWithTag("PositionButton");
        Voice = GameObject.FindGameObjectWithTag("VoiceButton");
        // Each button gets two child visuals, with child 0 shown and child 1 hidden. PosAndVo
        // toggles between them by child index, so this creation order matters.
        GameObject p0 = Instantiate(P_child_0, Position.transform.position, Quaternion.identity);
        p0.transform.SetParent(Position.transform);
        var p1 = Instantiate(P_child_1, Position.transform.position, Quaternion.identity);
        p1.transform.SetParent(Position.transform);
        p1.SetActive(false);
        GameObject v0 = Instantiate(V_child_0, Voice.transform.position, Quaternion.identity);
        v0.transform.SetParent(Voice.transform);
        var v1 = Instantiate(V_child_1, Voice.transform.position, Quaternion.identity);
        v1.transform.SetParent(Voice.transform);
        v1.SetActive(false);
    }
    void Start()
    {
        times = 0;
        timesNumber = 3;
        // A missing or non-positive saved level starts at 1; for example, a stored 0 gives lev =
        // 1.
        int a = PlayerPrefs.GetInt("lev", 0);
        lev = a > 0 ? a : 1;
        Init();
        StartCoroutine(BeginRounds(lev));
    }
    /// <summary>
    /// The parameter shadows the static lev and only sets the level label. The countdown needs
    /// countDown to hold at least three prefabs, shown from index 2 down to 0, each destroyed after
    /// one second.
    /// </summary>
    IEnumerator BeginRounds(int lev)
    {
        var levelText = GameObject.FindGameObjectWithTag("level").GetComponent<TextMeshProUGUI>();
        TextMeshProUGUI levelText_before = GameObject.FindGameObjectWithTag("level_before").GetComponent<TextMeshProUGUI>();
        yield return new WaitForSeconds(2);
        MoveTo MT = FindObjectOfType<MoveTo>();
        levelText.text = lev + "";
        levelText_before.text = "当前等级 : ";
        effect_audio.clip = myMusicOther[2];
        yield return new WaitForSeconds(1);
        GameObject countDownObj = GameObject.FindGameObjectWithTag("倒计时");
        effect_audio.Play();
        Destroy(Instantiate(countDown[2], countDownObj.transform.position, Quaternion.identity), 1);
        yield return new WaitForSeconds(1);
        Destroy(Instantiate(countDown[1], countDownObj.transform.position, Quaternion.identity), 1);
        effect_audio.Play();
        yield return new WaitForSeconds(1);
        Destroy(Instantiate(countDown[0], countDownObj.transform.position, Quaternion.identity), 1);
        effect_audio.Play();
        yield return new WaitForSeconds(1);
        effect_audio.clip = myMusicOther[3];
        effect_audio.Play();
        yield return new WaitForSeconds(0.8f);
        MT.ToBack();
        effect_audio.clip = myMusicOther[4];
        effect_audio.Play();
        yield return new WaitForSeconds(2.5f);
        MT.ToLeave();
        RepeatPosAndVo(Position, Voice);
    }
    /// <summary>
    /// Resets the per-round score counters, match flags and click counts, and clears both score
    /// labels. It runs at start and after each round's result is shown.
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
    /// <summary>
    /// Starts the next round or ends the game. Each round rebuilds both sequences from the current
    /// lev, so a level change from the last round takes effect here. With timesNumber = 3, calls 1
    /// to 3 run rounds and the fourth call saves lev and shows the finish screen.
    /// </summary>
    void RepeatPosAndVo(GameObject Position, GameObject Voice)
    {
        times++;
        // The cell grid is built only once, on the first round.
        if (times < 2)
        {
            showIns();
        }
        if (times <= timesNumber)
        {

            showLeaf(times);

            clearList();

            Border.transform.position = Vector3.zero;
            // RoundOver moved both buttons by +2000 in x at the end of the previous round. This
            // moves them back by the same amount, so the two shifts must stay paired.
            if (times > 1)
            {
                print("执行");
                var PosPos = Position.transform.localPosition;
                var PosVoi = Voice.transform.localPosition;
                PosPos.x = PosPos.x - 2000;
                PosVoi.x = PosVoi.x - 2000;
                Position.transform.localPosition = PosPos;
                Voice.transform.localPosition = PosVoi;
            }


            // Positions use 9 values, one per grid cell. Voices use 27 values that index
            // myMusicArray, so that array needs at least 27 clips.
            creatArray(lev, 9, ref brr, ref crr);
            creatArray(lev, 27, ref brrVoi, ref crrVoi);
            // PosAndVo first fires after 1 second and then every 2.5 seconds, while the noise
            // check runs on its own 2-second cycle. Both stop together at CancelInvoke when the
            // round's last stimulus is shown.
            InvokeRepeating("PosAndVo", 1, 2.5f);
            InvokeRepeating("showNoise", 1, 2f);
        }
        else
        {
            // The level is written to PlayerPrefs only here, after the final round.
            PlayerPrefs.SetInt("lev", lev);
            StartCoroutine(AllRoundsOver());
        }
    }

    private void showIns()
    {


        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                var random = UnityEngine.Random.Range(0, numbers.Length);
                // Lays out a 3×3 grid: i sets x to -1.85, 0.15 or 2.15, and j sets y to -1.7, 0.3
                // or 2.3. Cells start hidden.
                GameObject o = Instantiate(numbers[random], new Vector3(i * 2 - 1.85f, j * 2 - 1.7f), Quaternion.identity);
                o.SetActive(false);
                o.transform.SetParent(parentObject.transform);
            }
        }
    }
    IEnumerator AllRoundsOver()
    {
        yield return new WaitForSeconds(1);
        effect_audio.clip = myMusicOther[5];
        effect_audio.Play();
        FindObjectOfType<Finish>().ShowFinish();
    }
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
    /// Runs once per stimulus. It scores unanswered matches from the previous stimulus, shows the
    /// next cell and voice, sets the match flags for it, then randomly rearranges the buttons.
    /// After the last stimulus it stops the repeats and starts RoundOver.
    /// </summary>
    void PosAndVo()
    {
        PosClickNum = 0;
        VoiClickNum = 0;
        // Both lists have lev + 20 entries and both indices advance together, so IndexV is in
        // range whenever IndexP is.
        int vi = brrVoi[IndexV];
        int po = brr[IndexP];
        // A flag still true from the previous stimulus means that match was not cleared during its
        // interval, so it counts as wrong.
        if (PosYes)
        {
            wrongPos++;
            wrong.text = (wrongPos + wrongVoi) + "";
        }
        if (VoiYes)
        {
            wrongVoi++;
            wrong.text = (wrongPos + wrongVoi) + "";
        }
        PosYes = false;
        VoiYes = false;
        // Shows the cell whose child index equals the position value, and the local HideCell
        // coroutine hides it again after one second.
        var One = GameObject.FindGameObjectWithTag("nullObject").transform.GetChild(po).gameObject;
        One.SetActive(true);
        IEnumerator HideCell()
        {
            yield return new WaitForSeconds(1);
            One.SetActive(false);
        }
        // crr stores match indices already offset by lev, so it is compared with IndexP directly.
        // For example, with lev 2 and chosen slot 3, IndexP 5 is a match because brr[5] equals
        // brr[3].
        if (crr.Contains(IndexP))
        {
            PosYes = true;
        }
        if (crrVoi.Contains(IndexV))
        {
            VoiYes = true;
        }


        PosIndex = po;
        VoiIndex = vi;
        ad.clip = myMusicArray[VoiIndex];
        ad.Play();
        StartCoroutine(HideCell());
        // Each of these CreateRandom(15) checks fires with a 15% chance (0..14 out of
        // 0..99). They randomly swap the two buttons' places and their two visual states, so the
        // player cannot answer from a fixed screen position.
        if (CreateRandom(15))
        {
            var a = Position.transform.localPosition;
            var b = Voice.transform.localPosition;
            var temp = a.x;
            a.x = b.x;
            b.x = temp;
            Position.transform.localPosition = a;
            Voice.transform.localPosition = b;
        }
        if (CreateRandom(15))
        {
            // Flips which of the two visuals created in Awake is active.
            var trans_1 = Position.transform.GetChild(0).gameObject;
            var trans_2 = Position.transform.GetChild(1).gameObject;
            if (trans_1.activeInHierarchy)
            {

                trans_1.SetActive(false);
                trans_2.SetActive(true);

            }
            else
            {
                trans_1.SetActive(true);
                trans_2.SetActive(false);

            }
        }

        if (CreateRandom(15))
        {
            var trans_3 = Voice.transform.GetChild(0).gameObject;
            var trans_4 = Voice.transform.GetChild(1).gameObject;
            if (trans_3.activeInHierarchy)
            {
                trans_3.SetActive(false);
                trans_4.SetActive(true);
            }
            else
            {
                trans_3.SetActive(true);
                trans_4.SetActive(false);
            }
        }
        // The round ends once IndexP has passed the last index, lev + 19. For example, with lev 2
        // the 22nd stimulus is the last.
        IndexP++;
        IndexV++;
        if (IndexP > brr.Count() - 1)
        {
            // CancelInvoke with no arguments stops both PosAndVo and showNoise on this component.
            CancelInvoke();
            // The counts are passed by value, so the grade uses the totals as they stand when the
            // last stimulus is shown. Inside, lev refers to the static field.
            IEnumerator RoundOver(int rightPos, int rightVoi, int wrongPos, int wrongVoi)
            {
                yield return new WaitForSeconds(2.5f);
                // Moves both buttons 2000 units in x and moves Border to (100, 0). RepeatPosAndVo
                // reverses the button move at the start of the next round.
                Vector3 a = Position.transform.localPosition;
                Vector3 b = Voice.transform.localPosition;
                a.x += 2000;
                Position.transform.localPosition = a;
                b.x += 2000;
                Voice.transform.localPosition = b;
                Border.transform.position = new Vector2(100, 0);
                var Right = GameObject.FindGameObjectWithTag("Score").GetComponent<TextMeshProUGUI>();
                fade_in_out fi_o = FindObjectOfType<fade_in_out>();
                MoveTo MT = FindObjectOfType<MoveTo>();
                // Gives the rounded percentage of correct answers; for example, 17 right and 3
                // wrong give 85, which is enough to level up. With no answers the division is 0/0,
                // which yields NaN. Every comparison below is then false, and the else branch
                // keeps the level.
                float score = Mathf.Round((rightPos + rightVoi) * 100f / (rightPos + rightVoi + wrongVoi + wrongPos));
                var levelText = GameObject.FindGameObjectWithTag("level").GetComponent<TextMeshProUGUI>();
                TextMeshProUGUI levelText_before = GameObject.FindGameObjectWithTag("level_before").GetComponent<TextMeshProUGUI>();
                yield return new WaitForSeconds(1);
                if (score >= 85)
                {
                    lev += 1;
                     effect_voice(0);
                    levelText.text = lev + "";
                    levelText_before.text = "等级上升 : ";
                }
                else if (score < 50)
                {
                    // The level never goes below 1: at level 1 a low score leaves it unchanged.
                    if (lev > 1)
                    {
                        // The lower the score, the more likely the extra sound. For example, a
                        // score of 20 gives re = 60, which is a 60% chance.
                        int re = 50 - (int)score;
                        re = re * 2;
                        if (CreateRandom(re))
                        {
                            effect_voice(6);
                        }
                        lev -= 1;
                        levelText.text = lev + "";
                        levelText_before.text = "等级下降 : ";
                    }
                    else
                    {
                        effect_voice(8);
                        levelText.text = 1 + "";
                        levelText_before.text = "等级不变 : ";
                    }
                }
                else
                {
                    levelText.text = lev + "";
                    levelText_before.text = "等级不变 : ";
                    effect_voice(7);
                }
                // The grade is picked after lev has been updated, so on a level up levelUpWords
                // uses the new level's list; for example, going from 2 to 3 uses the level 3
                // phrases.
                Right.text = jugeScore(score);
                fi_o.UI_fade_in();
                // The result stays for 6 seconds, and Init then resets the counters before the
                // next round.
                yield return new WaitForSeconds(6);
                fi_o.UI_fade_out();
                yield return new WaitForSeconds(0.5f);
                Init();
                // No countdown follows the last round: with times equal to timesNumber, the call
                // below raises times past it and ends the game.
                if (times < timesNumber)
                {
                    effect_audio.clip = myMusicOther[2];
                    yield return new WaitForSeconds(1);
                    GameObject countDownObj = GameObject.FindGameObjectWithTag("倒计时");
                    effect_audio.Play();
                    Destroy(Instantiate(countDown[2], countDownObj.transform.position, Quaternion.identity), 1);
                    yield return new WaitForSeconds(1);
                    Destroy(Instantiate(countDown[1], countDownObj.transform.position, Quaternion.identity), 1);
                    effect_audio.Play();
                    yield return new WaitForSeconds(1);
                    Destroy(Instantiate(countDown[0], countDownObj.transform.position, Quaternion.identity), 1);
                    effect_audio.Play();
                    yield return new WaitForSeconds(1);
                    effect_voice(3);
                    yield return new WaitForSeconds(0.8f);
                    MT.ToBack();
                    effect_voice(4);
                    yield return new WaitForSeconds(2);
                    MT.ToLeave();
                }
                RepeatPosAndVo(Position, Voice);
            }
            StartCoroutine(RoundOver(rightPos, rightVoi, wrongPos, wrongVoi));
        }


    }
    /// <summary>
    /// Maps a score to a phrase set. Below 10 is tested before below 50, so 5 gives BadWords and 30
    /// gives levelDownWords, while 85 and up gives levelUpWords.
    /// </summary>
    public string jugeScore(float score)
    {
        string re;

        if (score >= 85)
        {
            re = levelUpWords();
        }
        else if (score < 10)
        {
            re = BadWords();
        }
        else if (score < 50)
        {
            re = levelDownWords();
        }
        else
        {
            re = levelStand();
        }
        return re;
    }
    /// <summary>
    /// Fills brr with lev random seed values followed by 20 more, and fills crr with the indices
    /// among those 20 that repeat the value lev places earlier. Five distinct slots in 0..19 are
    /// drawn as matches. Every other slot is redrawn until it differs from the value lev back, so
    /// no match appears by chance. num must be at least 2 for that redraw loop to end.
    /// </summary>
    void creatArray(int lev, int num, ref List<int> brr, ref List<int> crr)
    {
        List<int> crrNumber = new List<int>();
        while (true)
        {
            if (crrNumber.Count() >= 5)
            {
                break;
            }
            else
            {
                int a = UnityEngine.Random.Range(0, 20);
                if (!crrNumber.Exists(t => t == a))
                {
                    crrNumber.Add(a);
                }
            }
        }
        crrNumber.Sort((x, y) => { return x.CompareTo(y); });

        int j = 0;
        // Seeds the first lev values, which cannot be matches because nothing lies lev places
        // before them.
        do
        {
            int m = UnityEngine.Random.Range(0, num);
            brr.Add(m);
            j++;
        } while (j < lev);

        // Slot k = i - lev is the k-th of the 20 scored values and sits at brr index i, and its
        // partner lev back is brr[k]. For example, with lev 2 and slot 3, brr[5] copies brr[3] and
        // crr gets 5.
        for (int i = lev; i <= 19 + lev; i++)
        {
            if (crrNumber.Exists(t => t == i - lev))
            {
                int index = brr[i - lev];
                brr.Add(index);
            }
            else
            {
                int b = UnityEngine.Random.Range(0, num);
                while (b == brr[i - lev])
                {
                    b = UnityEngine.Random.Range(0, num);
                }
                brr.Add(b);
            }
        }
        foreach (var item in crrNumber)
        {
            crr.Add(item + lev);
        }

    }

    public void effect_voice(int n)
    {
        effect_audio.clip = myMusicOther[n];
        effect_audio.Play();
    }
    /// <summary>
    /// Allows one position click per interval, and none after the last round, since times then
    /// exceeds timesNumber.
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
    public void showNoise()
    {
        // Every 2 seconds during a round there is a 22% chance of playing myMusicOther[1] on the
        // audio source found on Canvas.
        if (CreateRandom(22))
        {
            Read_audio_noise.clip = myMusicOther[1];
            Read_audio_noise.Play();
        }
    }

    public void showLeaf(int times)
    {

        // Rounds 1 to 3 look up the tags leaf0 to leaf2 and set that image's alpha to 100/255,
        // about 0.39.
        var leaf = GameObject.FindGameObjectWithTag("leaf" + (times - 1)).GetComponent<Image>();

        leaf.color = new Color(1, 1, 1, 100 / 255f);

    }


    /// <summary>
    /// Returns true when a roll in 0..99 is below n, a chance of n%. For example, n = 15
    /// gives 15%.
    /// </summary>
    public bool CreateRandom(int n)
    {
        if (UnityEngine.Random.Range(0, 100) >= n)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Chooses from a phrase list keyed by the static lev, and levels above 10 share the default
    /// list.
    /// </summary>
    public string levelUpWords()
    {
        string[] a;
        switch (lev)
        {
            case 1:
                a = new string[]
                {
                    "加油!baby!",
                    "你能行!",
                    "你要相信自己!",
                    "你可以的!",
                    "额...",

                    "一切皆有可能!",
                    "大兄跌!..",
                    "歇一会吧",
                    "状态不佳呀",
                    "加油!",
                    "加油加油!",
                    "累了吧?",
                    "打起精神来!",
                };
                break;
            case 2:
                a = new string[]
                {
                    "Double kill~",
                    "可以,加油!",
                    "你真行!",
                    "可以~",
                    "有进步!",
                    "不错!",
                    "一切皆有可能!",
                    "做的不错!",
                    "好!",
                    "额爱你(•⁄ω⁄•)",
                };
                break;
            case 3:
                a = new string[]
                {
                    "Triple kill!",
                    "么么哒~",
                    "棒棒的!",
                    "真不错哦!",
                    "可以哟~",
                    "加油,很好哦!",
                    "大神指日可待哦!",
                    "有前途!",
                    "坚持就有收获!",
                    "一切皆有可能!",
                };
                break;
            case 4:
                a = new string[]
                {
                    "Quatary kill!!",
                    "高手!",
                    "厉害!",
                    "(⊙o⊙)…",
                    "哇~",
                    "非常棒!",
                    "很不错!",
                    "有潜力",
                    "刮目相看!",
                    "你真棒!",
                    "想向你表白~",
                    "优秀~",
                };
                break;
            case 5:
                a = new string[]
                {
                    "大神带带我!",
                    "玩的有点6呢",
                    "盘他 kill!!!",
                    "高手哦!!",
                    "哇,你才是最佳人选!",
                    "天资聪明~",
                    "有两下子呢!",
                    "一切皆有可能!",
                    "Very Good!",
                    "牛",
                    "老司机~",
                    "厉害了!",
                    "大神",
                };
                break;
            case 6:
                a = new string[]
                {
                    "百里挑一呀!",
                    "HexaKill!!",
                    "老司机带带我呗?",
                    "有天赋哦",
                    "666",
                    "我艹 牛啊",
                    "蛮强的!",
                    "大神一枚",
                    "超级棒!",
                    "恭喜 一切皆有可能",
                    "牛逼 牛逼!",
                    "超高手",
                    "你好厉害唷~",
                };
                break;
            case 7:
                a = new string[]
                {
                    "准门萨选手!",
                    "真心强!!!",
                    "超有天赋!!!",
                    "666666666",
                    "智商超群啊!",
                    "收我为徒吧!",
                    "崇拜!",
                    "请收下我的膝盖!",
                    "真牛逼!!!",
                    "你好厉害唷!!!",
                    "恭喜 一切皆有可能",
                };
                break;
            case 8:
                a = new string[]
                {
                    "才发现你是个天才!",
                    "天才!",
                    "天赋异禀!",
                    "快来围观大神!",
                    "天赋型选手!",
                    "你已经超神了!",
                    "超级66666666",
                    "恭喜 一切皆有可能!",
                    "膜拜!!!",
                    "智力超常!",
                };
                break;
            case 9:
                a = new string[]
                {
                    "",
                    "天才!!!",
                    "哇艹 天才降临!!",
                    "大家快来围观大神!!!",
                    "门萨快要容不下你了!",
                    "四个字 真!心!牛!逼",
                    "666666666666",
                    "大家快来看!!!!",
                    "一切皆有可能",
                };
                break;
            case 10:
                a = new string[]
                {
                    "真!!!心!!!牛!!!逼",
                    "请收下我们的膝盖!!!",
                    "万里挑一的人才!",
                    "你不是神仙吧???",
                    "快来围观神仙!",
                    "!!!天才!!!",
                    "最强大脑!!!",
                    "传说中的人物!!!",
                    "你已经可以1打9了!!!",
                    "超高智商选手!!!",
                    "对面已经被你团灭了!!!",
                    "一切皆有可能",
                };
                break;
            default:
                a = new string[]
                {
                    "神仙下凡!!!",
                    "神仙驾到!!!",
                    "万里无一的人才!",
                    "你应该是神仙!",
                    "这不科学呀!!!",
                    "天才中的天才!",
                    "脑力逆天了!!!",
                    "传说中的传说!!!!!",
                     "大罗神仙一枚!!!",
                    "我等凡人佩服!!!",
                    "你是人吗?!!!",
                    "一切皆有可能",
                };
                break;
        }
        // The integer Range excludes its upper bound, so each entry can be picked and the index
        // stays within the array.
        return a[UnityEngine.Random.Range(0, a.Length)];
    }
    public string levelStand()
    {
        string[] a = new string[]
            {
                "表现不错哦!",
                "已经不错了!",
                "突破自己吧!",
                "加油!",
                "调整下状态",

                "一切皆有可能",
                "再接再厉!",
                "可以!",
                "还有机会!",
                "心态调整一下!",
                "适当休息休息",
            };
        return a[UnityEngine.Random.Range(0, a.Length)];
    }
    public string levelDownWords()
    {
        string[] a = new string[]
        {
                "调整下状态",
                "冷静一下",
                "冲动是魔鬼",
                "洗洗睡吧~",
                "加油!baby!",
                "你可以的!",
                "加油!",
                "额...",
                "加油!",
                "加油加油!",
                "别着急!",
                "记清楚哦!",
                "一切皆有可能!",
                "大兄跌!..",
                "没关系的",
                "再接再厉!",
        };
        return a[UnityEngine.Random.Range(0, a.Length)];
    }
    public string BadWords()
    {

        string[] a = new string[]
        {
            ".",
            "给你个眼神自己体会→_→",
            "无语",
            "担忧!",
            "...",
            "睡着了吧?",
            "洗洗睡吧..",
            "在吗?",
            ">_<",
            "(︶︿︶)",
            "@_@",
            "整蒙了啊?",
        };
        return a[UnityEngine.Random.Range(0, a.Length)];
    }
}
