/*
 * Loads the scene named "Charep1" when Doitno1 is called, for example by a button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GOBakcNo1 : MonoBehaviour
{
    public void Doitno1()
    {
        SceneManager.LoadScene("Charep1");
    }
}
