using UnityEngine;
using DG.Tweening;
/// <summary>
/// Sends any object whose name contains "Mirror" back to where Mirror1 started.
/// </summary>
public class ReboundSquare : MonoBehaviour
{
    public Transform Mirror1;
    Vector3 startPos;
    GameObject mirror;
    bool isResetting = false;
    // Start is called before the first frame update
    void Start()
    {
        // Records Mirror1's position once, at Start; later moves to Mirror1 do not change the
        // reset target.
        startPos = Mirror1.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (isResetting == true)
        {
            // Moves 0.02 units per frame. Reset ends only when the position exactly equals startPos,
            // which MoveTowards reaches once it is within a step.
            mirror.transform.position = Vector3.MoveTowards(mirror.gameObject.transform.position, startPos, 0.02f);
            mirror.transform.GetComponent<Rigidbody2D>().mass = 2;
            if (mirror.transform.position == startPos)
            {
                isResetting = false;
                mirror.transform.GetComponent<Rigidbody2D>().mass = 2;
            }
        }

    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.name.Contains("Mirror"))
        {
            Debug.Log("重置镜像");
            // A new hit during a reset replaces mirror, and the earlier object stops partway.
            mirror = collision.collider.gameObject;
            isResetting = true;
        }
    }
}
