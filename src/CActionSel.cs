/*
 * Unity component whose Start and Update methods are empty, so attaching it changes nothing.
 */
using UnityEngine;

public class CActionSel : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
