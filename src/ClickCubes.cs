/*
 * Runs the player's side of a puzzle in which the run lengths in each row and column must match a
 * target pattern. Each click toggles a block in the shared grid, then every row and column is
 * checked against the target. On a solve it raises the rank score and plays a win animation before
 * moving to the next ranked game. The grid, target pattern and clue-number list are StFunction's
 * static fields, filled by StFunction and CubeManage. WinShow switches on flags that Update reads
 * each frame to spin, orbit and finally pull the clue objects into a randomly chosen big star,
 * which grows as each one arrives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class ClickCubes : MonoBehaviour
{
    /// <summary>
    /// Block prefab placed in a cell by a click; it is loaded in Start, not in Awake.
    /// </summary>
    private GameObject prefab;
    /// <summary>
    /// Hint block prefab. Its instances are named "tian(Clone)", and that name is how every check
    /// tells hints apart from placed blocks.
    /// </summary>
    private GameObject prefab_tishi;
    private AudioClip AudioClip_show;
    private AudioClip AudioClip_disappear;
    private AudioClip AudioClip_Win;
    private GameObject prefab_starWin;
    private AudioSource As, ad;
    private Transform BigStar;
    private GameObject T;                                                //用于得到tian的预制体
    /// <summary>
    /// Indexed [x, y], with x the world column and y the world row; a cell holds null, a placed
    /// block or a hint.
    /// </summary>
    private Transform[,] Grid;                                           //用于存储fx的预制体
    private bool[,] RtArr;                                               //用于设置正确的TRUE的情况
    private bool starRotate;                                             //当为真时，就可以进行每个星星的旋转运动，否则就停止运动
    private float RotateTime;                                            //通过当前时间和星星的旋转时间进行对比，判断是否可以进行下一步
    private int num;                                                     //星星的数量
    private int num_;
    /// <summary>
    /// Current growth factor of BigStar relative to BigStarScale; it starts at 1.1 and is
    /// multiplied by 1.1 for each absorbed star.
    /// </summary>
    private float multiple;
    private List<Transform> stars;
    public float speed;                                                  //星星移动的速度
    public float rotateSpeed;
    public bool isFinish;
    public bool RotateAround;
    //判断游戏是否结束的参数
    public static bool Finished = false;     //判断游戏是否已经完成，ClickCubes脚本
    private Table table;
    public int cubelevel;
    public int elo;
    private Vector3 BigStarScale;
    /// <summary>
    /// Orbit centres for the win animation, matched to stars by index.
    /// </summary>
    private Vector3[] AllstarsPos;
    void Awake()
    {
        // Reset here because a static field keeps its value across scene loads.
        Finished = false;
        RotateAround = false;
        multiple = 1.1f;
        // stars, Grid and RtArr refer to StFunction's static collections, so those must already
        // exist when this Awake runs, and edits here are shared with it.
        stars = StFunction.stars;                                                      //初始化stars
        Grid = StFunction.grid;
        RtArr = StFunction.RightArr;
        num = stars.Count;
        num_ = num - 1;
        // Sized from the star count at this moment; WinShow and RotateTo index it by star
        // position, so the star list must already be complete.
        AllstarsPos = new Vector3[num];
        // Overrides any value set in the inspector.
        speed = 1.5f;
        Transform smallStar = GameObject.Find("SmallStarGroup").transform;              //将所有的小星星找到
        // The integer overload of Random.Range excludes the upper bound, so the index is always a
        // valid child.
        int starIndex = Random.Range(0, smallStar.childCount);
        BigStar = smallStar.GetChild(starIndex);                                 //选择一颗随机的小星星,选择完之后就可以开始行动了
        BigStarScale = BigStar.localScale;
        table = FindObjectOfType<Table>();

        prefab_starWin = Resources.Load<GameObject>("Prefabs/cubeLogic/Bxing/xing");
        prefab_tishi = Resources.Load<GameObject>("Prefabs/cubeLogic/tian");
        As = transform.GetComponent<AudioSource>();
        ad = GameObject.Find("Table").GetComponent<AudioSource>();
        AudioClip_show = Resources.Load<AudioClip>("Voice/show");
        AudioClip_disappear = Resources.Load<AudioClip>("Voice/disappear");
        AudioClip_Win = Resources.Load<AudioClip>("Voice/shengli");
    }
 
    void Start()
    {
        cubelevel = FindObjectOfType<Table>().cubelevel;    //传入的值是变化的，当它先执行程序时，可能cubelevel的值还没复制成功
        prefab = Resources.Load<GameObject>("prefabs/cubeLogic/fx");//得到fx预支体 
    } 

    public void OnMouseDown()
    {
        if (isFinish || Finished)       //点击完之后，这个方法就会停止执行
        {
            return;
        }
        float mouse_x = Input.mousePosition.x;
        float mouse_y = Input.mousePosition.y;
        // Rounding world coordinates to indices assumes cell (x, y) sits at world (x, y), which is
        // where hint blocks are placed; a click that maps outside 0..size-1 would index past the
        // array.
        Vector3 worldPos = Camera.main.ScreenToWorldPoint(new Vector3(mouse_x, mouse_y));     //loc得到鼠标落到世界的坐标
        int locx = Mathf.RoundToInt(worldPos.x);                //用locx的数组来锁定要锁定的cube
        int locy = Mathf.RoundToInt(worldPos.y);
        // An empty cell or a hint becomes a placed block, and a placed block is removed.
        if (Grid[locx, locy] == null || Grid[locx, locy].gameObject.name == "tian(Clone)")
        {
            if (Grid[locx, locy] != null)
            {
                // DestroyImmediate removes the hint within this call rather than at the end of the
                // frame.
                DestroyImmediate(Grid[locx, locy].gameObject);//展示之前先将所有的格子设置为null，再进行赋值

            }
            // The new block appears at this object's position, so the clicked object is expected
            // to sit on the cell being set.
            Grid[locx, locy] = Instantiate(prefab, transform.position, Quaternion.identity).transform;//利用新型的赋值方式对当前格子上点击的cube赋值
            As.clip = AudioClip_show;
            As.Play();
        }
        else
        {
            DestroyImmediate(Grid[locx, locy].gameObject);
            Grid[locx, locy] = null;
            As.clip = AudioClip_disappear;
            As.Play();
        }
        
        // Hints are not counted as blocks, so a grid still holding hint blocks can count as
        // solved.
        if (JustIsFinish())
        {
            Finished = true;
            // The count is read before it is incremented, so a stored 0 adds nothing from this
            // term.
            int eloSpeed = PlayerPrefs.GetInt("CL_eloSpeed");
            PlayerPrefs.SetInt("CL_eloSpeed",eloSpeed+1);
            float speedVal;
            // elo here is the value last read by IfEloUnderMidOfDan on an earlier click, or the
            // inspector value if none ran. Above 100, each stored win adds 4 up to 28; otherwise
            // each adds 5 up to 35, so eloSpeed 9 gives 35.
            if (elo>100)
            {
                speedVal = eloSpeed * 4;
                speedVal = speedVal <= 28 ? speedVal : 28;
            }
            else
            {
                speedVal = eloSpeed * 5;
                speedVal = speedVal <= 35 ? speedVal : 35;
            }
            // Example: CurrentTime 30 of AllTime 60 with eloSpeed 3 at elo 50 gives 2.5 + 15 =
            // 17.5, which rounds to 18. AllTime must be non-zero.
            int eloAdd = Mathf.RoundToInt(table.CurrentTime * 5f / table.AllTime + speedVal);
            GameManager.SaveElo("CubeLogicRank", eloAdd);
            // Read again after saving, so the promotion check uses the updated total.
            elo = GameManager.GetElo("CubeLogicRank");
            string danX = GameManager.GetDan("CubeLogicRank");
            string dan;
            if (CheckEloOver(danX, elo, out dan))
            {
                GameManager.SaveDan("CubeLogicRank", dan);
            }
            GameManager.SoundsShow(As, AudioClip_Win);
            StartCoroutine(WinShow());
        }
        else
        {
            // Hints are shown only while the rank sits below the middle of its band.
            if (IfEloUnderMidOfDan())
            {
                // All columns and rows are cleared before any hints are added, so a line that no
                // longer matches cannot delete hints that a matching crossing line puts back in
                // the same pass. Hints never count as blocks, so adding them changes no check.
                for (int i = 0; i < RtArr.GetLength(0); i++)        //当点完执行摆设木块的显示和消除
                {
                    if (!checkColumn(i))
                    {
                        checkColumn_Remove(i);
                    }
                }
                for (int i = 0; i < RtArr.GetLength(1); i++)
                {
                    if (!checkRow(i))
                    {
                        checkRow_Remove(i);
                    }
                }
                for (int i = 0; i < RtArr.GetLength(0); i++)
                {
                    if (checkColumn(i))
                    {
                        checkColumn_Add(i);
                    }
                }
                for (int i = 0; i < RtArr.GetLength(1); i++)
                {
                    if (checkRow(i))
                    {
                        checkRow_Add(i);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Timeline after a solve: a 0.3 s pause, then 1.5 s of spinning. The blocks are then cleared,
    /// the target sprites hidden and each clue replaced by the win star. After another 0.3 s come
    /// 1.5 s of orbiting, then isFinish lets Update pull the stars into BigStar for 4.5 s before
    /// the next game loads.
    /// </summary>
    IEnumerator WinShow()                                                              //将删除星星的步骤放进了协程中，进行了整体的逻辑
    {
        yield return new WaitForSeconds(0.3f);                             //执行玩点击之后的动画展示（其实是木块直接删除了），时间为0.3
        starRotate = true;
        RotateTime = Time.time;                                           //开始旋转的时间
        yield return new WaitForSeconds(1.5f);                            //等待旋转1.5秒的时间
        deleteCube();                                                    //销毁所有的木块
        starRotate = false;                                              //星星的旋转
        for (int i = 0; i < stars.Count; i++)
        {
            Destroy(stars[i].gameObject);                                    //销毁原来的星星组件
            // Destroy is deferred to the end of the frame, so reading the old star's position on
            // this same line still works.
            stars[i] = Instantiate(prefab_starWin, stars[i].transform.position, Quaternion.identity).transform;//创建旋转的星星
        }
        yield return new WaitForSeconds(0.3f);      
        RotateAround = true;        

        for (int i = 0; i < stars.Count; i++)
        {
            // Each star orbits a point 5 units below where it now stands.
            AllstarsPos[i] = stars[i].position + new Vector3(0, -5);
        }
        yield return new WaitForSeconds(1.5f);
        RotateAround = false;
        // Also keeps OnMouseDown returning early from now on.
        isFinish = true;
        yield return new WaitForSeconds(3f);
        yield return new WaitForSeconds(1.5f);
        yield return StartCoroutine(NextRankGame(As));
    }
    /// <summary>
    /// 进入排位赛的下一个游戏, 没有了就显示段位
    /// </summary>
    public static IEnumerator NextRankGame(AudioSource As)
    {
        // With ranked games left, the next one is popped from the stack onto the played list and
        // scene0 is loaded. Otherwise the rank run is marked over, the finish panel shows for 2 s
        // and DanShow is loaded.
        if (GameManager.RankGames.Count != 0)
        {
            GameManager.CurrentRankGames.Add(GameManager.RankGames.Pop());
            GameManager.goToTheScene("scene0");
        }
        else
        {
            PlayerPrefs.SetInt("ISFinishRank", 0);//当前没有进行排位赛
            yield return new WaitForSeconds(1);
            GameManager.SoundsShow(As, Resources.Load<AudioClip>("Voice/finished"));
            // Requires a Finish object in the scene.
            Finish fi = FindObjectOfType<Finish>();
            fi.ShowFinish();
            yield return new WaitForSeconds(2);
            fi.hidden();
            GameManager.goToTheScene("DanShow");
        }

    }
    //销毁所有的格子木块
    public void deleteCube()
    {
        // Destroys every block and hint in Grid but does not clear its entries, then only hides,
        // not destroys, the sprites in StFunction.tab.
        Transform[,] grid = Grid;                                                //删除所有的游戏木块
        int up1 = grid.GetUpperBound(0);
        int up2 = grid.GetUpperBound(1);
        int low1 = grid.GetLowerBound(0);
        for (; low1 <= up1; low1++)
        {
            int i = grid.GetLowerBound(1);
            for (; i <= up2; i++)
            {
                Transform Trans = grid[low1, i];
                if (Trans != null)
                {
                    Destroy(Trans.gameObject);
                }
            }
        }
        grid = StFunction.tab;
        up1 = grid.GetUpperBound(0);
        up2 = grid.GetUpperBound(1);
        low1 = grid.GetLowerBound(0);
        for (; low1 <= up1; low1++)                                                 //不仅要展示提示木块，还要映射目标图片
        {
            int i = grid.GetLowerBound(1);
            for (; i <= up2; i++)
            {
                Transform Trans = grid[low1, i];
                if (Trans != null)
                {
                    Trans.gameObject.GetComponent<SpriteRenderer>().enabled = false;
                }
            }
        }
    }

    public bool CheckEloOver(string name_dan, int elo, out string dan)
    {
        // When elo is above the second element of the current dan's array, dan becomes
        // GameManager.SetDan(name_dan, 1) and true is returned; otherwise dan keeps the current
        // name.
        int[] elocount = GameManager.Dictionary_master[name_dan];
        if (elo > elocount[1])
        {
            dan = GameManager.SetDan(name_dan, 1);
            return true;
        }
        dan = name_dan;
        return false;
    }

    private void RotateEveryStar(List<Transform> stars)
    {
        foreach (Transform star in stars)
        {
            // Spins each object about z at 1800 degrees per second of frame time.
            star.Rotate(new Vector3(0, 0, 180) * Time.deltaTime*10);
        }
    }
    /// <summary>
    /// 当出现游戏未完成时，整行整列空缺时，要将这些空缺的方块摆上，以达到填充游戏的作用
    /// </summary>
    private void checkRow_Remove(int myH)
    {
        // Clears only hint blocks from a row whose placed blocks no longer match; placed blocks
        // stay.
        if (!checkRow(myH))
        {
            for (int i = 0; i < Grid.GetLength(0); i++)
            {
                if (Grid[i, myH] != null && Grid[i, myH].gameObject.name == "tian(Clone)")
                {
                    Destroy(Grid[i, myH].gameObject);
                    Grid[i, myH] = null;

                }
            }
        }
    }
    private bool checkRow(int myH)
    {
        // Builds run lengths of true cells along row myH in the target (L1) and of placed,
        // non-hint blocks (L2), then compares them. Only lengths and their order count, not
        // positions: in a width-5 row, target T T F T F gives [2,1], and blocks at x 1, 2 and 4
        // also give [2,1] and match. An all-false row matches only when it holds no blocks.
        List<int> L1 = new List<int>();
        List<int> L2 = new List<int>();
        int count = 0;
        int count2 = 0;
        for (int i = 0; i < RtArr.GetLength(0); i++)
        {
            if (RtArr[i, myH])
            {
                count++;
            }
            if (!RtArr[i, myH] && count > 0)           //不满足结束之后就开始向链表中添加值
            {
                L1.Add(count);
                count = 0;
            }
            // A run that reaches the last cell has no false cell after it, so it is closed here.
            if (RtArr[i, myH] && i == RtArr.GetLength(0) - 1)//还需求特殊处理在第一行的项里面有值沟通链表添加
            {
                L1.Add(count);
                count = 0;
            }
            ///////////////////////////////////用来表示开关列表的
            if (Grid[i, myH] != null && Grid[i, myH].gameObject.name != "tian(Clone)")
            {
                count2++;
            }
            if ((Grid[i, myH] == null) || Grid[i, myH].name == "tian(Clone)")
            {
                if (count2 > 0)
                {
                    L2.Add(count2);
                    count2 = 0;
                }
            }
            if ((Grid[i, myH] != null && Grid[i, myH].name != "tian(Clone)") && i == RtArr.GetLength(0) - 1)
            {
                L2.Add(count2);
                count2 = 0;
            }

        }
        if (judgeList(L1, L2))
        {
            return true;
        }
        return false;
    }
    //当ture为空时，即是还有开启的位置时，就在那个位置上添加提升块
    private void checkRow_Add(int myH)
    {
        // Fills every empty cell of a matching row with a hint.
        if (checkRow(myH))
        {
            for (int i = 0; i < RtArr.GetLength(0); i++)
            {
                if (Grid[i, myH] == null)
                {
                    Grid[i, myH] = Instantiate(prefab_tishi, new Vector3(i, myH), Quaternion.identity).transform;
                }
            }
        }
    }
    //验证是否列机制已经满足了布尔列表中的要求
    private bool checkColumn(int mxW)
    {
        // Same run comparison as checkRow, walking y within column mxW.
        List<int> L1 = new List<int>();
        List<int> L2 = new List<int>();
        int count = 0;
        int count2 = 0;
        for (int i = 0; i < RtArr.GetLength(1); i++)
        {
            if (RtArr[mxW, i])
            {
                count++;
            }
            if (!RtArr[mxW, i] && count > 0)           //不满足结束之后就开始向链表中添加值
            {
                L1.Add(count);
                count = 0;
            }
            if (RtArr[mxW, i] && i == RtArr.GetLength(1) - 1)//还需求特殊处理在第一行的项里面有值沟通链表添加
            {
                L1.Add(count);
                count = 0;
            }
            ///////////////////////////////////用来表示开关列表的
            if (Grid[mxW, i] != null && Grid[mxW, i].gameObject.name != "tian(Clone)")
            {
                count2++;
            }
            if ((Grid[mxW, i] == null) || Grid[mxW, i].name == "tian(Clone)")
            {
                if (count2 > 0)
                {
                    L2.Add(count2);
                    count2 = 0;
                }
            }
            if ((Grid[mxW, i] != null && Grid[mxW, i].gameObject.name != "tian(Clone)") && i == RtArr.GetLength(1) - 1)
            {
                L2.Add(count2);
                count2 = 0;
            }

        }
        if (judgeList(L1, L2))
        {
            return true;
        }
        return false;
    }
    //判断其中一列满足了布尔列表的要求后，在当前列后会出现提示光圈
    private void checkColumn_Add(int mxW)
    {
        // Fills every empty cell of a matching column with a hint.
        if (checkColumn(mxW))
        {
            for (int i = 0; i < RtArr.GetLength(1); i++)
            {
                if (Grid[mxW, i] == null)
                {
                    Grid[mxW, i] = Instantiate(prefab_tishi, new Vector3(mxW, i), Quaternion.identity).transform;
                }
            }
        }
    }
    //判断列是否符合了与布尔列表的要求，而在每次判断的时候是否要删除在格子处的提升块
    private void checkColumn_Remove(int mxW)
    {
        // Clears only hint blocks from a column that does not match.
        if (!checkColumn(mxW))
        {
            for (int i = 0; i < Grid.GetLength(1); i++)
            {
                if (Grid[mxW, i] != null && Grid[mxW, i].gameObject.name == "tian(Clone)")
                {
                    Destroy(Grid[mxW, i].gameObject);
                    Grid[mxW, i] = null;
                }
            }
        }
    }
    //当两个列表的长度相等和列表中的值相等时，返回true，在其他的状态下都不相等
    private bool judgeList(List<int> a, List<int> b)
    {
        // Equal only with the same count and the same values in the same order; two empty lists
        // are equal.
        if (a.Count != b.Count)
        {
            return false;
        }
        for (int i = 0; i < a.Count; i++)
        {
            if (a[i] != b[i])
            {
                return false;
            }
        }
        return true;
    }
    void RotateTo()
    {
        for (int i = 0; i < stars.Count; i++)
        {
            // Orbits each star at 250 degrees per second around its stored centre.
            stars[i].transform.RotateAround(AllstarsPos[i],new Vector3(0,0,1), 250 * Time.deltaTime);
        }
    }

    void MoveToBig()
    {
        for (int i = 0; i < stars.Count; i++)                           //每一个小星星都向着大星星的位置进行移动 
        {
            // Lerp by deltaTime*speed closes a fraction of the remaining gap each frame, so the
            // stars slow as they approach.
            stars[i].localPosition = Vector3.Lerp(stars[i].localPosition, BigStar.transform.position, Time.deltaTime * speed);
            if (num>0)
            {
                // Within 0.2 units, a star plays its sound, is destroyed after 0.3 s and the big
                // star grows.
                if ((BigStar.transform.position - stars[i].localPosition).magnitude <= 0.2f)
                {
                    stars[i].GetComponent<broken>().showVoiceStar();
                    Destroy(stars[i].gameObject, 0.3f);
                    stars[i] = null;
                    stars.Remove(stars[i]);
                    ChangeSize();
                }
            }
        }
    }
    void ChangeSize()
    {
            // Compounds for each absorbed star: from 1.1, the first makes 1.21 times the original
            // scale and the second 1.331.
            multiple = multiple * 1.1f;
            BigStar.localScale = multiple * BigStarScale;
            BigStar.GetComponent<RandomRotation>().rotationSpeed = BigStar.GetComponent<RandomRotation>().rotationSpeed + 5;
    }
    //判断游戏是否全部满足布尔表的要求
    private bool JustIsFinish()
    {  
    // Rows first, then columns; it stops at the first line that does not match.
    for (int i = 0; i < RtArr.GetLength(1); i++)
        {
            if (!checkRow(i))
            {
                return false;
            }
        }
        for (int i = 0; i < RtArr.GetLength(0); i++)
        {
            if (!checkColumn(i))
            {
                return false;
            }
        }
    return true;
    }
    // Update is called once per frame
    void Update()
    {
        // Spinning stops 1.5 s after RotateTime even though starRotate is still set.
        if (starRotate && Time.time - RotateTime < 1.5)
        {
            RotateEveryStar(stars);
        }
        // The three phases are separate flags, and WinShow sets them in sequence so only one is
        // active at a time.
        if (isFinish)           //当游戏已经满足最初的要求的时候,closeFinish协程函数会将isFinish置为真
        {
            MoveToBig();
        }
        if (RotateAround)       //当isFinish不成立时，协程函数会把RotateAround至为真，开启小猪旋转的效果
        {
            RotateTo();
        }
    }
    /// <summary>
    /// 当elo低于800且处于当前段位中点以下时，才会出现进阶提示
    /// </summary>


    public bool IfEloUnderMidOfDan()
    {
        // Also refreshes the elo field used by the win branch of OnMouseDown.
        elo = GameManager.GetElo("CubeLogicRank");
        if (elo<800)
        {
            // Integer division floors to the band of 100: elo 320 gives 300..400 with midpoint
            // 350, so hints show while elo < 340. From 800 up, hints never show.
            int eloMin = elo / 100 * 100;
            int eloMax = eloMin + 100;
            return elo < (eloMin + eloMax) / 2 - 10;
        }
        return false;
    }
}
