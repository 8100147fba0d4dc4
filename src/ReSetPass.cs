/*
 * Resets level objects by the number that Speen.querylevel returns. For level 8 it calls
 * TriggerCreateFK.HuanYuan, which hides the object that TriggerCreateFK created.
 */
using UnityEngine;
public class ReSetPass : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }
    public void ResetLevel()
    {
        float result = FindObjectOfType<Speen>().querylevel();
        if (1 == result)
        {
        }
        else if (2 == result)
        {
        }
        else if (3 == result)
        {
        }
        else if (4 == result)
        {
        }
        else if (8 == result)
        {
           FindObjectOfType<TriggerCreateFK>().HuanYuan();
        }
     
     
      
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
