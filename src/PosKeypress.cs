using UnityEngine;

/// <summary>
/// Empty component with no state; Start and Update do nothing.
/// </summary>
public class PosKeypress : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
