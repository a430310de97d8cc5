/*
 * Keeps a single persistent finish panel and switches its visibility through the attached
 * CanvasGroup. Awake destroys any later copy, keeps the first one across scene loads and hides it.
 * ShowFinish and hidden then set alpha, interactivity and raycast blocking together.
 */
using UnityEngine;

public class Finish : MonoBehaviour
{
    public static Finish Instance;
    void Awake()
    {
        if (Instance!=null)
        {
            // A duplicate returns here, so it never overwrites Instance or touches its own
            // CanvasGroup.
            Destroy(gameObject);
            return;
        }

        Instance=this;
        DontDestroyOnLoad(gameObject);

        CanvasGroup canvasGroup=GetComponent<CanvasGroup>();
        canvasGroup.alpha=0;
        canvasGroup.interactable=false;
        canvasGroup.blocksRaycasts=false;
    }
    
    public void ShowFinish() {

        CanvasGroup canvasGroup=GetComponent<CanvasGroup>();
        canvasGroup.alpha=1;
        canvasGroup.interactable=true;
        canvasGroup.blocksRaycasts=true;
    }

    public void hidden()
    {
        CanvasGroup canvasGroup=GetComponent<CanvasGroup>();
        canvasGroup.alpha=0;
        canvasGroup.interactable=false;
        canvasGroup.blocksRaycasts=false;
    }
}
