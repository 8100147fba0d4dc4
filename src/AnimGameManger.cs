using UnityEngine;

/// <summary>
/// Has no behaviour yet; all members are empty.
/// </summary>
public class AnimGameManger : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void one()
    {

    }
}
