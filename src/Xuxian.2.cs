using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Marker that belongs only to level 5. It destroys itself on the first frame the manager reports
/// any other level.
/// </summary>
public class Xuxian : MonoBehaviour
{
    private   GameMangerNo2 gameMangerNo2;
    // Start is called before the first frame update
    void Start()
    {
        gameMangerNo2 = FindObjectOfType<GameMangerNo2>();
    }

    // Update is called once per frame
    void Update()
    {
        if (gameMangerNo2.NowLevle!=5)
        {
            Destroy(this.gameObject);
        }
    }


}
