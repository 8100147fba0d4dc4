/*
 * Controls one map button. On start it grows to 0.8 and stores the view controller and the menu.
 * OnButtonDo and OnDoButton both find the GameMangerNo2 object and play a two-step bounce. They
 * then move the camera to x 0.2 and pass the button label to CreatMap.NowFirstDo as the map name.
 * OnDoButton also hides CreatMaps and shows the map button only after the camera arrives.
 * DeletButton passes the label to the menu so that a later DeleteFiles knows which file to remove.
 */
using System.IO;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Onclike : MonoBehaviour
{
    public Text text;
    public GameObject MapSet;
   public MenuManger menu;

    private CreatViewContorl creatViewContorl;

    private string path2;
    // Start is called before the first frame update
    public string filename2;
    void Start()
    {
        creatViewContorl = FindObjectOfType<CreatViewContorl>();
        gameObject.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 1);
        menu = FindObjectOfType<MenuManger>();
    }

    public void OnButtonDo()
    {
        menu = FindObjectOfType<MenuManger>();
        MapSet = GameObject.Find("GameMangerNo2");
        // The label is read before the tweens start, so the callbacks use the text as it was at
        // the click.
        string mapName = text.text;
        gameObject.transform.DOScale(new Vector3(0.55f, 0.55f, 0.55f), 0.3f).OnComplete(
            () =>
            {
                gameObject.transform.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 0.3f).OnComplete(
                        () =>
                        {
                            Camera.main.transform.DOMoveX(0.2f, 1);
                            MapSet.GetComponent<CreatMap>().enabled = true;
                            MapSet.GetComponent<CreatMap>().NowFirstDo(mapName);
                            menu.ShowCreatMapButton();
                        }
                        );
            
            }
            );

        
    }

    public void OnDoButton()
    {
        menu = FindObjectOfType<MenuManger>();
        MapSet = GameObject.Find("GameMangerNo2");
        
        string mapName = text.text;
        gameObject.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f).OnComplete(
            () =>
           {
               gameObject.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.3f).OnComplete(
                       () =>
                       {
                           // The map button shows only when this one-second move ends, while
                           // CreatMap starts loading at once.
                           Camera.main.transform.DOMoveX(0.2f, 1).OnComplete(
                               () => { menu.ShowCreatMapButton(); }

                               
                               );
                           creatViewContorl.DoCreatMap();
                           MapSet.GetComponent<CreatMap>().enabled = true;
                           MapSet.GetComponent<CreatMap>().NowFirstDo(mapName);
                       }
                       );

           }
           );
    }

   /// <summary>
   /// Joins path and name with no separator, so path must end with one.
   /// </summary>
   public void DeleteFile(string path,string name)
    {
        File.Delete(path + name);
    }

   public void DeletButton()
    {
        filename2 = gameObject.transform.GetChild(0).gameObject.GetComponent<Text>().text;//点击按钮时就把文件的string传到控制界面的菜单中的静态字符串中，以便于在按下菜单按钮后
                                                                                       //可以获取
        GameObject.FindObjectOfType<CreatViewContorl>().ShowDeleButton();
        menu.UpdataFilename(filename2);

    }

    public void Delelnew()
    {
        
    }
}
