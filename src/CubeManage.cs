/*
 * Builds the clue numbers around the board from StFunction.RightArr. For each row and column it
 * counts runs of true cells and creates one digit prefab per run, or a single 0 when the line has
 * none. Row clues go left of column 0 and column clues above the top row. Each clue's transform is
 * added to StFunction.stars, the list ClickCubes animates after a win. The arrays are allocated in
 * StFunction.Start, which must run first, and nothing is built while GameManager.isGuiding is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class CubeManage : MonoBehaviour
{
    public GameObject[] Num;
    public GameObject Bg;
    private int cubelevel;
    private void Awake()
    {
        Bg = GameObject.Find("Canvas/Image");
        Num = new GameObject[10];
        for (int i = 0; i < Num.Length; i++)
        {
            // Only digits 0 to 9 are loaded, so a run longer than 9 would index past this array.
            Num[i] = Resources.Load<GameObject>("Prefabs/cubeLogic/Bxing/x" + i);
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        cubelevel = FindObjectOfType<Table>().cubelevel;

        if (!GameManager.isGuiding)
        {
            AddPosUi(cubelevel);//调用添加数字小人图片的方法
        }
    }

    private void AddPosUi(int level)
    {
        for (int i = 0; i < StFunction.RightArr.GetLength(1); i++)
        {
            int count = 0;                      //用来计数
            int runCount = 0;
            List<int> runs = new List<int>();
            for (int j = 0; j < StFunction.RightArr.GetLength(0); j++)
            {
                // The last cell is left to the third branch, so a run touching the edge is closed
                // there.
                if (StFunction.RightArr[j, i] && j != StFunction.RightArr.GetLength(0) - 1)    //当在这趟车内为真的时候，执行数字进行计数  
                {
                    count++;
                }
                else if ((!StFunction.RightArr[j, i] && count > 0))        //用来将计数的数量放入链表中
                {
                    runCount++;
                    runs.Add(count);
                    count = 0;
                }
                else if (StFunction.RightArr[j, i] && j == StFunction.RightArr.GetLength(0) - 1)
                {
                    count++;
                    runCount++;
                    runs.Add(count);
                    count = 0;
                }
            }

             if (runCount == 0)             //整行都为假的情况，就直接显示数值0
            {
                createUI_H(runCount, i);
            }
            else
            {
                for (int j = 0; j < runCount; j++)  //将数字集合中的数字显示出来
                {
                    createUI_H(runCount, i, runs, j);
                }
            }
        }

        for (int i = 0; i < StFunction.RightArr.GetLength(0); i++)//列
        {
            int count = 0;
            int runCount = 0;                                             //计算有几个数字要显示
            for (int j = 0; j < StFunction.RightArr.GetLength(1); j++)
            {
                if (StFunction.RightArr[i, j] && j != StFunction.RightArr.GetLength(1) - 1)
                {
                    count++;
                }
                else if ((!StFunction.RightArr[i, j]) && count > 0)
                {
                    runCount++;
                    // Column clues are placed as each run closes: run k goes to y = lev + k - 1,
                    // so with lev 5, runs [1,3] put 1 at y = 5 and 3 at y = 6.
                    createUI_V(i, runCount, count, level);
                    count = 0;
                }
                else if (StFunction.RightArr[i, j] && j == StFunction.RightArr.GetLength(1) - 1)
                {
                    count++;
                    runCount++;
                    createUI_V(i, runCount, count, level);
                }
            }
            if (runCount == 0)
            {
                // A column with no runs gets a single 0 at y = lev.
                createUI_V(i, 0, 0, level);
            }
        }
    }


    public void createUI_V(int i, int n = 0, int num = 0, int lev = 10)
    {
        GameObject designateObj;
        if (n != 0)
        {
            designateObj = Instantiate(Num[num], new Vector3(i, n+lev-1),Quaternion.identity);
        }
        else//当添加其中为零或者第一次为假的时候进行调用
        {
            designateObj = Instantiate(Num[0], new Vector3(i, lev), Quaternion.identity);
        }
        StFunction.stars.Add(designateObj.transform);                  //将所有的木块都用链表存储起来
    }

    public void createUI_H(int n, int j, List<int> li = null, int a = 0)
    {
        GameObject designateObj;
        if (n != 0)
        {
            // Run a of n lands at x = a - n, so the last clue sits at x = -1; runs [2,1] put 2 at
            // x = -2 and 1 at x = -1.
            designateObj = Instantiate(Num[li[a]], new Vector3(a - n, j), Quaternion.identity);
        }
        else
        {
            designateObj = Instantiate(Num[0], new Vector3(-1, j), Quaternion.identity);
        }
        StFunction.stars.Add(designateObj.transform); 
    }
}
