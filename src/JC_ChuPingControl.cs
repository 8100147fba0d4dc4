using UnityEngine;

public class JC_ChuPingControl : MonoBehaviour
{
    public GameObject zuo;
    public GameObject you;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    //关闭场景
    public void falseChuping()
    {
        zuo.SetActive(false);
        you.SetActive(false);
        CtrlManager.leftDown = false;
        CtrlManager.rightDown = false;
    }
    //开启场景
    public void TrueChuping()
    {
        CtrlManager.leftDown = false;
        CtrlManager.rightDown = false;
        Debug.Log("屏幕变真有没有执行啊");
        zuo.SetActive(true);
        you.SetActive(true);
        // Each button's own pressed state is cleared too, because a release is not seen while the
        // button is inactive.
        zuo.GetComponent<JC_OnbuttonP>().isDown = false;
        you.GetComponent<JC_OnbuttonP>().isDown = false;
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
