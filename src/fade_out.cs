using UnityEngine;

/// <summary>
/// Fades out gradually, but fade in is instant.
/// </summary>
public class fade_out : MonoBehaviour
{

    //UI渐入渐出
    public float UI_alpha;//UI的透明值//改为public便于子类赋值
    private float speed;//UI渐入渐出的速度
    private CanvasGroup CG;//你要附加在那个UI界面上

    void Awake()
    {
        // Slower than fade_in_out: about 3% of the gap per frame at 60 fps.
        speed = 2;           //合理的速度值会使UI渐入渐出效果看上去更自然
    }

    void Start()
    {
        CG = GetComponent<CanvasGroup>();
    }

    // Update is called once per frame
    void Update()
    {
        if (CG == null)
        {
            return;
        }

        if (UI_alpha != CG.alpha)
        {
            CG.alpha = Mathf.Lerp(CG.alpha, UI_alpha, speed * Time.deltaTime);

            // The snap ends the easing, which otherwise never lands exactly.
            if (Mathf.Abs(UI_alpha - CG.alpha) <= 0.01f)
            {
                CG.alpha = UI_alpha;
            }
        }
    }

    public void UI_fade_out()
    {
        UI_alpha = 0;
        CG.blocksRaycasts = false;
        CG.interactable = false;
    }

    /// <summary>
    /// Sets alpha directly, and UI_alpha with it, so Update leaves the panel shown.
    /// </summary>
    public void UI_fade_in()
    {
        UI_alpha = 1;
        CG.alpha = 1;
        CG.blocksRaycasts = true;
        CG.interactable = true;
    }

}
