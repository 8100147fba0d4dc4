/*
 * Loads the scene named "Jiaochen2" whenever doit is called, for example from a UI button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GoJiaocNo1 : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void doit()
    {
        SceneManager.LoadScene("Jiaochen2");
    }
}
