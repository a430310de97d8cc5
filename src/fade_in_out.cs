/*
 * Eases a CanvasGroup's alpha toward a target every frame. UI_fade_in and UI_fade_out only set
 * that target, and they switch interaction and raycast blocking at once.
 */
using UnityEngine;

public class fade_in_out : MonoBehaviour {

    //UI渐入渐出
    private float UI_alpha;//UI的透明值
    private float speed;//UI渐入渐出的速度
    private CanvasGroup CG;//你要附加在那个UI界面上

    void Awake () {
        // The target starts at 0, so a group that begins visible fades out from the first frame.
        UI_alpha = 0;
        speed = 5;           //合理的速度值会使UI渐入渐出效果看上去更自然
    }

	void Start () {
        CG = GetComponent<CanvasGroup>();
	}
	
	// Update is called once per frame
	void Update () {
		if(CG == null)
        {
            return;
        }

        if(UI_alpha != CG.alpha)
        {
            // The interpolation factor is 5 times the frame time. At 60 fps that is about 0.083,
            // so each frame closes roughly 8% of the remaining gap.
            CG.alpha = Mathf.Lerp(CG.alpha, UI_alpha, speed * Time.deltaTime);

            // Lerp only approaches the target, so alpha snaps to it within 0.01. Otherwise the
            // inequality check would keep this running every frame.
            if (Mathf.Abs(UI_alpha - CG.alpha) <= 0.01f)
            {
                CG.alpha = UI_alpha;
            }
        }
	}

    public void UI_fade_in()
    {
        UI_alpha = 1;
        CG.interactable = true;
        CG.blocksRaycasts = true;
    }

    public void UI_fade_out()
    {
        UI_alpha = 0;
        CG.interactable = false;
        CG.blocksRaycasts = false;
    }

}
