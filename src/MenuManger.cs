/*
 * Lists every non-.meta file under persistentDataPath/CreatMap_Data as two buttons: one in
 * CreatMapNum placed along x, and one in Cannac. Each button is labelled with the file name up to
 * its first dot. The other methods switch between the menu and the editor by toggling panels,
 * moving the camera along x and calling CreatMap. To delete a map, UpdataFilename must first store
 * a name; DeleteFiles then removes that .json file and Shuaxin rebuilds both lists.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

using System.IO;

public class MenuManger : MonoBehaviour
{
    public GameObject AllMenu;
    public Text text;
    public GameObject MenuBox;
    public GameObject NewFile;
    public GameObject ShuruText;//点击后显示填输入文字的地方并生成一个名叫地图的文件
    public GameObject MapButton;//创作模式的房间按钮
    public GameObject Mapset;
    public GameObject MapSet;
    public CreatMap creatmap;
    public CreatViewContorl creatViewContorl;
    public GameObject CreatMapNum;
    public GameObject Cannac;
    public GameObject newbox;
    public CreatMapManger creatMapManger;
    public Text shuru;
    /// <summary>
    /// Set by UpdataFilename and read by DeleteFiles; it holds a bare name with no folder or
    /// extension.
    /// </summary>
    private string Filename;//用于删静态文件的string
    /// <summary>
    /// Each file adds 0.6 before its button is placed, so the first button sits at x -10.0.
    /// </summary>
    public float posx = -10.6f;

    // Start is called before the first frame update

    void Start()
    {
        creatViewContorl = FindObjectOfType<CreatViewContorl>();
        string folder = Application.persistentDataPath + "/CreatMap_Data";
        if (System.IO.Directory.Exists(folder)==true)
        {
            DirectoryInfo theFolder = new DirectoryInfo(folder);
            // Subfolders are searched too, so nested files also get buttons.
            FileInfo[] filesInfo = theFolder.GetFiles("*", SearchOption.AllDirectories);
            Debug.Log(filesInfo.Length);
            for (int i = 0; i < filesInfo.Length; i++)
            {
                if (!filesInfo[i].Name.EndsWith(".meta"))//避免读meta文件
                {
                    Debug.Log("Name:" + filesInfo[i].Name);
                    // Each button goes 0.6 right of the last; Shuaxin starts posx over.
                    posx = posx + 0.6f;
                    GameObject menuBox = Instantiate(MenuBox, new Vector3(posx, 0.6f, 0), Quaternion.identity);
                    GameObject box = Instantiate(newbox, new Vector3(0, 0, 0), Quaternion.identity);
                    box.transform.parent = Cannac.transform;
                    // Split('.')[0] keeps the text before the first dot, so "a.b.json" is shown as
                    // "a".
                    box.transform.GetChild(0).GetComponent<Text>().text = filesInfo[i].Name.Split('.')[0];
                    menuBox.transform.parent = CreatMapNum.transform;
                    menuBox.transform.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 1);
                    // The label Text sits three levels down inside the MenuBox prefab.
                    menuBox.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>().text = filesInfo[i].Name.Split('.')[0];
                    //实现读取一个个的文档并且用一个map按钮来承接
                    //把map的名字给做上地图文件的那个对应的display值
                }

            }
        }


    }


    public void NewFileNow()
    {
        NewFile.SetActive(true);
        AllMenu.SetActive(false);
        NewFile.transform.GetChild(0).transform.DOScale(new Vector3(1, 1, 1), 1);
    }
    /// <summary>
    /// Starts a new map named from the input text. The camera slides to x 0.2, the new-file panel
    /// closes, and CreatMap is enabled and given the name cut at its first dot.
    /// </summary>
    public void NewFilePlay()
    {
        print("监测到点击play了");
        string mapName = shuru.text;


        text.text = mapName;
        Camera.main.transform.DOMoveX(0.2f, 1);
        NewFile.SetActive(false);
        MapButton.SetActive(true);
        MapSet.GetComponent<CreatMap>().enabled = true;
        MapSet.GetComponent<CreatMap>().NowFirstDo(mapName.Split('.')[0]);
        Mapset.transform.DOScale(new Vector3(4.5f, 4.5f, 1), 0.5f); ;
    }

    public void ShowCreatMapButton()
    {
        MapButton.SetActive(true);
        Mapset.transform.DOScale(new Vector3(4.5f, 4.5f, 1), 0.5f); ;

    }
    /// <summary>
    /// Sends the camera back to x -7.99, clears the map in CreatMap and resets its isnowStatic and
    /// thiscando. It then shows CreatMaps again and rebuilds the lists, so a newly saved file gets
    /// a button.
    /// </summary>
    public void BackMenu()
    {
        Camera.main.transform.DOMoveX(-7.99f, 1);
        creatmap.DeletEveryThing();
        MapButton.SetActive(false);
        creatmap.isnowStatic = 0;
        creatmap.thiscando = false;
        creatViewContorl.DoMenu();
        Shuaxin();

    }

    public void NowPlayerCreatMap()
    {
        gameObject.SetActive(false);
        Cannac.SetActive(false);
    }
    /// <summary>
    /// The new-file panel shrinks first; the switch back to the main menu happens only when the
    /// one-second tween ends.
    /// </summary>
    public void BackCreatMap()
    {
        NewFile.transform.GetChild(0).transform.DOScale(new Vector3(0, 0, 0), 1).OnComplete(() =>
        {
            NewFile.SetActive(false);
            AllMenu.SetActive(true);
        });
    }

    /// <summary>
    /// Destroys the Cannac entries and the CreatMapNum buttons, then rebuilds both from the folder
    /// where Start places them.
    /// </summary>
    public void Shuaxin()
    {
        print("执行刷新；了");
        // Destroy takes effect at the end of the frame, so the loop can destroy children while it
        // iterates over them.
        foreach (Transform child in Cannac.transform)
        {
            Destroy(child.gameObject);
        }
        foreach (Transform child in CreatMapNum.transform)
        {
            Destroy(child.gameObject);
        }
        posx = -10.6f;
        string folder = Application.persistentDataPath + "/CreatMap_Data";
        if (System.IO.Directory.Exists(folder) == true)
        {
            DirectoryInfo theFolder = new DirectoryInfo(folder);
            FileInfo[] filesInfo = theFolder.GetFiles("*", SearchOption.AllDirectories);
            Debug.Log(filesInfo.Length);
            for (int i = 0; i < filesInfo.Length; i++)
            {
                if (!filesInfo[i].Name.EndsWith(".meta"))//避免读meta文件
                {
                    Debug.Log("Name:" + filesInfo[i].Name);
                    posx = posx + 0.6f;
                    GameObject menuBox = Instantiate(MenuBox, new Vector3(posx, 0.6f, 0), Quaternion.identity);
                    GameObject box = Instantiate(newbox, new Vector3(0, 0, 0), Quaternion.identity);
                    box.transform.parent = Cannac.transform;
                    box.transform.GetChild(0).GetComponent<Text>().text = filesInfo[i].Name.Split('.')[0];
                    menuBox.transform.parent = CreatMapNum.transform;
                    menuBox.transform.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 1);
                    menuBox.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>().text = filesInfo[i].Name.Split('.')[0];
                    //实现读取一个个的文档并且用一个map按钮来承接
                    //把map的名字给做上地图文件的那个对应的display值
                }

            }
        }

    }


    public void UpdataFilename(string mapName)
    {
        Filename = mapName;
    }

   /// <summary>
   /// Only the .json extension is tried. If the folder or file is missing, nothing happens and the
   /// delete panel stays open. The empty catch swallows any exception.
   /// </summary>
   public void DeleteFiles()
    {
        string folder = Application.persistentDataPath + "/CreatMap_Data";
        print("删除成功" + folder + "/" + Filename + ".json");
        try
        {
            if (System.IO.Directory.Exists(folder) == true)
            {


                if (System.IO.File.Exists(folder + "/" + Filename + ".json") == true)
                {
                    System.IO.File.Delete(folder + "/" + Filename + ".json");
                    //重新根据文件夹中的数据加载地图
                    Shuaxin();
                    print("删除成功");
                    creatViewContorl.DontShowDeleButton();
                }

            }
        }
        catch
        {
            //如果文件不存在会取消，这样的功能只用于文件夹内已经有静态地图文件才

        }
    }

    public void GoBack()
    {
        creatMapManger.Godo();
    }

    }
