/*
 * Has no behaviour: Start and Update are both empty.
 */
using UnityEngine;

public class LightManger : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
