/*
 * Holds the shared puzzle state as statics: the placed-block grid, the target-sprite table, the
 * target pattern and the clue list. Each grid is sized cube_level by cube_level from Table in
 * Start. The pattern is about 45% true cells, laid down in order and then shuffled.
 */
using System.Collections.Generic;
using UnityEngine;

public class StFunction : MonoBehaviour
{
    public static Transform[,] grid;//存放2维数组的fx的预制体
    public static Transform[,] tab;//好星星  基本内容为board面板 用来显示提示提示的界面
    public static bool[,] RightArr;//维护一个时间的bool
    public int cube_level;
    public static List<Transform> stars;
    // Start is called before the first frame update
    void Start()
    {
        cube_level = FindObjectOfType<Table>().cubelevel;
        stars = new List<Transform>();//存放星星的一个链表
        grid = new Transform[cube_level, cube_level];//构造出cube_level*cube_level个Array数组
        tab = new Transform[cube_level, cube_level];
        RightArr = new bool[cube_level, cube_level];
        CreateRightV();//创建RightV中的值，在第一次执行后就获取到了RightV的值
    }

    /// <summary>
    /// 随机产生一个备选的请求值
    /// </summary>
    private void CreateRightV()
    {
        // With cube_level 5, N is 11, so rows 0 and 1 fill (m = 2) plus one cell of row 2 (n = 1).
        int N = (int)(cube_level * cube_level *0.45f);
        int n = N % cube_level;
        int m = N / cube_level;
        for (int i = 0; i < m; i++)
        {
            for (int j = 0; j < cube_level; j++)
            {
                RightArr[j, i] = true;
            }
        }
        for (int j = 0; j < n; j++)
        {
            RightArr[j, m] = true;
        }
        // Fisher–Yates shuffle over the flattened index i = y*size + x: each cell swaps with a
        // random cell at or after it, so the number of true cells is kept.
        for (int i = 0; (i < cube_level*cube_level); i++)//打乱target的选择位置
        {
            int Source_x = i % cube_level;
            int Source_y = i / cube_level;
            bool temp = RightArr[Source_x, Source_y];
            int target = Random.Range(i, cube_level * cube_level); //由于 Random.Range为【）所以可以得到this的最大值
            int t_x = target % cube_level;
            int t_y = target / cube_level;
            RightArr[Source_x, Source_y] = RightArr[t_x, t_y];
            RightArr[t_x, t_y] = temp;
        }
    }
}
