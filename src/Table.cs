/*
 * Sizes a cube-logic board from the player's rating and gives it time in proportion to its cell
 * count. On the first Update it either starts the guide or shows the board, then counts down while
 * the board is active and unfinished.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 立方体逻辑的桌子: 算出棋盘大小和时间, 等 StFunction 和 CubeManage 准备好后开始游戏
/// </summary>
public class Table : MonoBehaviour
{
    public int cubelevel;
    public float AllTime;//允许的总时间(秒)
    public float CurrentTime;//剩余时间
    public bool CL_guide_over;
    private bool begin;
    private GameObject cubes;//带 ClickCubes 的棋盘

    void Awake()
    {
        // Rating 750 gives 7+3=10 and rating 0 gives 3, which the next line raises to 4, so the
        // level stays within 4 to 10.
        cubelevel = GameManager.GetElo("CubeLogicRank") / 100 + 3;
        cubelevel = cubelevel > 3 ? cubelevel : 4;
        cubelevel = (cubelevel < 11) ? cubelevel : 10;
        // Level 5 gives 5*5*10 = 250 seconds.
        AllTime = cubelevel * cubelevel * 10;
        CurrentTime = AllTime;
        cubes = transform.GetChild(0).gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        //第一帧时所有的 Start 都已执行
        if (!begin)
        {
            begin = true;
            if (GameManager.isGuiding)
            {
                GameManager.Show(GameObject.Find("Canvas/Mask"));
                FindObjectOfType<CubeLogicGuide>().DealAll();
                StartCoroutine(GuideOver());
            }
            else
            {
                cubes.SetActive(true);
            }
        }
        //游戏中倒计时
        if (cubes.activeSelf && !ClickCubes.Finished && CurrentTime > 0)
        {
            CurrentTime -= Time.deltaTime;
            // Clamping at zero stops the countdown condition from running again.
            CurrentTime = CurrentTime > 0 ? CurrentTime : 0;
        }
    }

    IEnumerator GuideOver()
    {
        // Nothing runs until CL_guide_over is set to true.
        yield return new WaitUntil(() => CL_guide_over);
        yield return StartCoroutine(ClickCubes.NextRankGame(GetComponent<AudioSource>()));
    }
}
