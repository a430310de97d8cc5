using UnityEngine;

public class RandomRotation : MonoBehaviour
{
    public float rotationSpeed;//每秒旋转的角度

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(new Vector3(0, 0, rotationSpeed) * Time.deltaTime);
    }
}
