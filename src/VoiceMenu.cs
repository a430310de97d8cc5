using UnityEngine;
using UnityEngine.UI;
public class VoiceMenu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Clicking this button hides its parent object, which closes the menu that holds it.
        GetComponent<Button>().onClick.AddListener(() =>
        {
            transform.parent.gameObject.SetActive(false);
        });
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
