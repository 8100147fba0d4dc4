/*
 * Every frame turns the map's x position into a level index, with one level per 6 units.
 */
using UnityEngine;
public class Goin : MonoBehaviour
{
    public GameObject Map;
    public float nowLevel;
    public Speen speen;

    public void GotoIn()
    {
        // For example, a map x of -12.5 gives 2.08, which is cast to 2, so End receives 3.
        speen.End((int)nowLevel+1);


    }
    
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        nowLevel = Mathf.Abs(Map.transform.position.x / 6);

    }
}
