/*
 * Eases the object's local position toward a target every frame. The target starts at x 2000.
 * ToBack moves the target to the origin, and ToLeave sets x 2000 and jumps there at once.
 */
using UnityEngine;

public class MoveTo : MonoBehaviour
{
    Vector3 target;
    float speed;
    void Awake()
    {
        speed=6.5f;
    }
    void Start()
    {
        target=new Vector3(2000,0);
    }

    // Update is called once per frame
    void Update()
    {
        if (this.transform==null)
        {
            return;
        }
        if ((this.transform.position-target).magnitude>=0.1f)
        {
            // Each frame covers a share of the remaining gap: at 60 fps, 6.5 * 0.0167 ≈ 0.11, so
            // about a tenth of the distance.
            this.transform.localPosition=Vector3.Lerp(this.transform.localPosition,target,speed*Time.deltaTime);
        }
        
    }

    public void ToBack() {
        target=new Vector3(0,0);
    }

    public void ToLeave()
    {
        target=new Vector3(2000,0);
        this.transform.localPosition=new Vector3(2000,0);
    }
}
