/*
 * Fades a CanvasGroup toward a target alpha set by UI_fade_in or UI_fade_out, easing it each frame
 * in Update. Input is switched on or off as soon as a fade starts, not when it ends. When a
 * fade-in settles, a dan_introduce object exists and the player has a rank, it turns on the child
 * named after the master dan and shows the panel.
 */
using UnityEngine;

public class to_fade_out : MonoBehaviour
{
    private float UI_alpha;       //UI透明度
    private float speed;          //UI过渡速度
    private CanvasGroup CG;      //画布组件
    private void Awake()
    {
        CG = GetComponent<CanvasGroup>();                  //得到物体身上的canvasgroup组件
        // Starting equal to the current alpha keeps Update idle until a fade is requested.
        UI_alpha = CG.alpha;                              //初始化透明度等于画布的alpha值
        speed = 2;
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
        if (CG == null)
        {
            return;
        }
        if (UI_alpha != CG.alpha)          //界面的透明度与画布的不一样，则出现特效
        {
            CG.alpha = Mathf.Lerp(CG.alpha, UI_alpha, speed * Time.deltaTime);
            // Lerp alone only approaches the target, so alpha snaps to it once within 0.05; after
            // that this block stops running until the next fade.
            if (Mathf.Abs(UI_alpha - CG.alpha) <= 0.05f)
            {
                CG.alpha = UI_alpha;
                 GameObject dan_introduce =  GameObject.FindGameObjectWithTag("dan_introduce");
                if (dan_introduce!=null&&CG.alpha == 1 && FindObjectOfType<index>().HasRank())
                {
                    if (GameManager.danChange)
                    {
                        GameManager.danChange_colorChangeBegin = true;
                    }
                    string dan = GameManager.GetDan("master");
                    GameObject dan_ = dan_introduce .transform.Find(dan).gameObject;
                    if (dan_ != null)
                    {
                        dan_.SetActive(true);
                    }
                    GameManager.Show(dan_introduce);                     
                }
            }
            
        }
    }
    public void UI_fade_out()
    {
        UI_alpha = 0;
        CG.blocksRaycasts = false;      //将画布的射线关闭
        CG.interactable = false;       //将画布的交互关闭
    }
    public void UI_fade_in()
    {
        UI_alpha = 1;
        CG.blocksRaycasts = true;      //将画布的射线打开
        CG.interactable = true;       //将画布的交互打开
    }
}
