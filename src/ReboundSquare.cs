using UnityEngine;
using DG.Tweening;
/// <summary>
/// Sends any object whose name contains "Mirror" back to where Mirror1 started.
/// </summary>
public class ReboundSquare : MonoBehaviour
{
    public Transform Mirror1;
    Vector3 form;
    GameObject zz;
    bool isResetting = false;
    // Start is called before the first frame update
    void Start()
    {
        // Records Mirror1's position once, at Start; later moves to Mirror1 do not change the
        // reset target.
        form = Mirror1.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (isResetting == true)
        {
            // Moves 0.02 units per frame. Reset ends only when the position exactly equals form,
            // which MoveTowards reaches once it is within a step.
            zz.transform.position = Vector3.MoveTowards(zz.gameObject.transform.position, form, 0.02f);
            zz.transform.GetComponent<Rigidbody2D>().mass = 2;
            if (zz.transform.position == form)
            {
                isResetting = false;
                zz.transform.GetComponent<Rigidbody2D>().mass = 2;
            }
        }

    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.name.Contains("Mirror"))
        {
            Debug.Log("重置镜像");
            // A new hit during a reset replaces zz, and the earlier object stops partway.
            zz = collision.collider.gameObject;
            isResetting = true;
        }
    }
}
