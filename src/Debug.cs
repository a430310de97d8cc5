/*
 * Empty MonoBehaviour; attaching it adds no behaviour.
 */
using UnityEngine;

public class Debug : MonoBehaviour
{
    void Start()
    {

    }
    private void run()
    {

    }
    void Update()
    {

    }
}
