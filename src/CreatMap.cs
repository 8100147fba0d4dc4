/*
 * Runs a block-map editor. NowFirstDo loads a named map file and spawns one block for each stored
 * position. In edit mode, a held left click adds or removes blocks on a 0.1-unit grid, with
 * poslist holding the spawned transforms and boxPosList their coordinates, kept in step. After
 * each edit the list is turned into JSON with LitJson and, when IsAutoSave is set, SaveMap stores
 * it as a BinaryFormatter-serialized string. NowPlay and NowCreatMapButton switch between play and
 * edit, and NowPlayB gates all editing.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System.Text;
using System.Security.Cryptography;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using DG.Tweening;
using UnityEngine.UI;

public class CreatMap : MonoBehaviour
{
    public GameObject HuabiCannve;
    /// <summary>
    /// Saved coordinates of the placed blocks, kept in step with poslist; this is the list that
    /// gets serialized.
    /// </summary>
    List<BoxPos> boxPosList = new List<BoxPos>();
    /// <summary>
    /// Spawned block transforms, matched to boxPosList by position when erasing.
    /// </summary>
    List<Transform> poslist = new List<Transform>();
    public GameObject mapBox;

    public GameObject Jieshu;//游戏曖昧的结束按钮
  
    /// <summary>
    /// 0 paints and 1 erases; Huabi and Xiangpicha set it.
    /// </summary>
    public int isnowStatic = 0;//目前是哪个模式

    public Text text;
    public GameObject Panel;

    public bool NowdoSave = false;//现在是否正在进行文件管理
    public bool NowPlayB=false;//获知现在是创造模式还是试玩模式
    public GameObject MapPar;//目前现有物体父物体

    [Header("Play 开始UI")]
    public GameObject PlayerA;
    public GameObject PlayerB;

    public GameObject LeftButton;//左箭头
    public GameObject RightButton;//右箭头

    /// <summary>
    /// Map file name without folder or extension; SaveMap and LoadMap add the CreatMap_Data folder
    /// and .json.
    /// </summary>
    public string NowFileNmae;

    /// <summary>
    /// When true, every paint or erase click at once writes the whole list back to NowFileNmae;
    /// being static, the setting is shared by every instance.
    /// </summary>
    public static bool IsAutoSave=true;

    public CreatViewContorl creatView;

    /// <summary>
    /// Entry point for a map file: LoadMap returns null when it had to create the file, so a new
    /// map starts with no blocks spawned and keeps the placeholder list LoadMap left.
    /// </summary>
    public void NowFirstDo(string name)
    {

        // Both lists are replaced so that blocks from a map opened earlier don't carry over into
        // this map's saves.
        boxPosList= new List<BoxPos>();
        poslist =new List<Transform>();
        NowFileNmae = name;
        Debug.Log(Application.persistentDataPath);
        List<BoxPos> loaded = LoadMap(name);
        if (loaded!=null)
        {
            boxPosList = loaded;
            foreach (var item in boxPosList)
            {
                // Stored doubles are cast back to float for the position, and z is always 0.
                Transform pos = Instantiate(mapBox, new Vector3((float)item.x, (float)item.y, 0), Quaternion.identity).transform;
                pos.parent = MapPar.transform;
                poslist.Add(pos);
            }
        }
       
    }

    private void Update()
    {
       

        // In play mode nothing is painted or erased, and NowdoSave keeps its last value.
        if (NowPlayB)
            return;

        ScreenPointToWorldPoint();
        // NowdoSave follows whether the file panel is shown, but ScreenPointToWorldPoint above has
        // already run with last frame's value.
        if (Panel.active)
        {
            NowdoSave = true;
        }
        else
        {
            NowdoSave = false;
        }
    }
    /// <summary>
    /// CreatSetMap sets this to true at the start of each call and clears it when the clicked cell
    /// already holds a block.
    /// </summary>
    public bool thiscando = true;
    /// <summary>
    /// Held left mouse paints in mode 0 and erases in mode 1 while the file panel is closed; with
    /// the panel open the clicks are for the panel and leave the grid alone.
    /// </summary>
    void ScreenPointToWorldPoint()
        {
            if (Input.GetMouseButton(0)&&!NowdoSave)
            {
            
                if(isnowStatic==0)
                    CreatSetMap();
                else
                    DeletMap(NowFileNmae);
              
             
            }
        }
       
    /// <summary>
    /// Runs on every frame the button is held, so dragging paints a line of cells; the duplicate
    /// check keeps one block per cell.
    /// </summary>
    public void  CreatSetMap()
    {
        thiscando = true;
        // The depth passed is the camera's absolute z, so a camera at z = -10 maps the cursor onto
        // the z = 0 plane where the blocks live.
        Vector3 MousePos_2D= Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.transform.position.z > 0 ? Camera.main.transform.position.z : (Camera.main.transform.position.z * (-1))));
        // Rounding through a one-decimal string snaps to a 0.1 grid: x = 1.234 becomes "1.2" and
        // then 1.2, so nearby clicks land in the same cell.
        float posx= float.Parse(MousePos_2D.x.ToString("0.0"));
        float posy = float.Parse(MousePos_2D.y.ToString("0.0"));
        float posz = float.Parse(MousePos_2D.z.ToString("0.0"));
        print("点到的是  "+ posx+"  "+ posy);
            Vector3 worldPos = new Vector3(posx, posy, posz);
        // Only cells with x from -2.1 to 2.2 are painted; clicks outside that range leave both the
        // map and the file untouched.
        if (posx <= 2.2f && posx >= -2.1f)
        {
            if (boxPosList!=null)
            {
                foreach (var item in boxPosList)
                {
                    // The stored x came from a float widened to double, so casting it back gives
                    // the same float and exact equality works.
                    if ((float)item.x == worldPos.x && (float)item.y == worldPos.y)
                    {
                        thiscando = false;
                    }
                }
            }
            else
            {
                // With no list yet, one entry at (150, 150) is added, the same placeholder that
                // LoadMap writes for a new file.
                BoxPos box = new BoxPos();
                box.x = 150;
                box.y = 150;
                boxPosList = new List<BoxPos>();
                boxPosList.Add(box);
            }
            
            if (thiscando == true)
            {
                // The parent is set after spawning, so the block keeps worldPos as its world
                // position under MapPar.
                Transform pos=    Instantiate(mapBox, worldPos, Quaternion.identity).gameObject.transform;
                pos.parent = MapPar.transform;
                BoxPos box = new BoxPos();
                box.x = posx;
                box.y = posy;
              
                try
                {
                    boxPosList.Add(box);
                }
                catch(Exception ex)
                {

                }
                   
                poslist.Add(pos);
                text.text = "创造成功" + pos.position.x + "   " + pos.position.y;
            }
           
            // The list is serialized even when the cell was already taken, so a held click
            // rewrites an unchanged file.
            string jsons = JsonMapper.ToJson(boxPosList);

            if (IsAutoSave)
            {
                SaveMap(jsons,NowFileNmae);
            }
            
          
        }
            
           
        
    }

    public void DeletMap(string filename)
    {
              // Uses the same cursor-to-grid conversion as CreatSetMap, so an erase click matches
              // the exact position a paint click stored.
              Vector3 MousePos_2D = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.transform.position.z > 0 ? Camera.main.transform.position.z : (Camera.main.transform.position.z * (-1))));

              float posx = float.Parse(MousePos_2D.x.ToString("0.0"));
              float posy = float.Parse(MousePos_2D.y.ToString("0.0"));
              float posz = float.Parse(MousePos_2D.z.ToString("0.0"));
              Vector3 worldPos = new Vector3(posx, posy, posz);

        // Only the first block at the cursor is removed; the loops break straight after removing
        // it, before the changed lists are iterated again, and the save below follows.
        foreach (var item in poslist)
        {
            if (item.gameObject!=null)
            {
                // Matching uses the spawned transform's world position, which equals the rounded
                // worldPos the paint click used.
                if (item.position.x== worldPos.x&& item.position.y == worldPos.y)
                {
                    print("此处有物体");
                    if (item.gameObject!=null)
                    {
                        Destroy(item.gameObject);
                        poslist.Remove(item);
                        foreach (var box in boxPosList)
                        {
                            // The coordinate entry is found by the same x and y, so the two lists
                            // stay in step.
                            if ((float)box.x == item.position.x && (float)box.y == item.position.y)
                            {
                                boxPosList.Remove(box);
                                break;
                            }
                        }
                        break;
                    }
                    
                }
            }
           
        }
        // The file is rewritten whether or not anything was removed.
        string jsons = JsonMapper.ToJson(boxPosList);

        if (IsAutoSave)
        {
            SaveMap(jsons, filename);
        }


    }

    /// <summary>
    /// Creates the CreatMap_Data folder if needed, then writes the JSON text wrapped as a single
    /// BinaryFormatter string object, so the .json file holds binary-formatted data rather than
    /// plain JSON.
    /// </summary>
    public static void SaveMap(string jsons, string filename)
    {
        if (!Directory.Exists(Application.persistentDataPath + "/CreatMap_Data"))
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/CreatMap_Data");
        }
        FileStream file = null;
        BinaryFormatter binaryFormatter = new BinaryFormatter();

        // 判断文件是否已经存在
        if (!System.IO.File.Exists(Application.persistentDataPath + "/CreatMap_Data/"+filename+ ".json"))
        {
            // 不存在，就创建文件
            file = System.IO.File.Create(Application.persistentDataPath + "/CreatMap_Data/" + filename + ".json");
        }
        else
        {
            // An existing file is opened at its start and written over from there.
            file = System.IO.File.Open(Application.persistentDataPath + "/CreatMap_Data/" + filename + ".json", FileMode.Open);
        }
        // LoadMap expects exactly this: one serialized string that holds the JSON list.
        binaryFormatter.Serialize(file, jsons);
        file.Close();


    }


    /// <summary>
    /// Returns the list read from an existing file, or null after creating a new one.
    /// </summary>
    public List<BoxPos> LoadMap(string filename) {
        FileStream file = null;
        BinaryFormatter binaryFormatter = new BinaryFormatter();
        // The binder accepts only System.String, so Deserialize throws on a file that holds any
        // other type.
        binaryFormatter.Binder = new StringOnlyBinder();

        // 判断文件是否已经存在
        if (System.IO.File.Exists(Application.persistentDataPath + "/CreatMap_Data/" + filename + ".json"))
        {
            file = System.IO.File.Open(Application.persistentDataPath + "/CreatMap_Data/" + filename + ".json", FileMode.Open);
            string json = (string)binaryFormatter.Deserialize(file);
            // LitJson parses the JSON text into BoxPos entries with double x and y.
            List<BoxPos> boxes = JsonMapper.ToObject<List<BoxPos>>(json);
            file.Close();
            return boxes;
        }
        else//没有地图
        {
            if (!Directory.Exists(Application.persistentDataPath +"/CreatMap_Data"))
            {
                Directory.CreateDirectory(Application.persistentDataPath + "/CreatMap_Data");
            }
            // A missing file is created with the (150, 150) placeholder list, kept in boxPosList;
            // null is returned, so the caller spawns nothing.
            File.Create(Application.persistentDataPath + "/CreatMap_Data/" + filename + ".json").Dispose();

            BinaryFormatter binaryFormatte2 = new BinaryFormatter();
        
            // The empty file just created is opened again so the placeholder list can be written
            // into it.
            file = System.IO.File.Open(Application.persistentDataPath + "/CreatMap_Data/" + filename + ".json", FileMode.Open);

            BoxPos box = new BoxPos();
            box.x = 150;
            box.y = 150;
            boxPosList = new List<BoxPos>();
            boxPosList.Add(box);
            string jsons = JsonMapper.ToJson(boxPosList);
            binaryFormatte2.Serialize(file, jsons);

            file.Close();
            file.Close();
        }

        return null;

       




    }
    /// <summary>
    /// Destroys every child of MapPar; boxPosList and poslist stay as they are until NowFirstDo
    /// replaces them.
    /// </summary>
    public void DeletEveryThing()
    {
        foreach (Transform item in MapPar.transform)
        {
            Destroy(item.gameObject);
           
        }
    }
   
    #region AES
    /// <summary>
    /// Rijndael加密算法
    /// </summary>
    /// <param name="pString">待加密的明文</param>
    /// <param name="pKey">密钥,长度16</param>
    /// <returns></returns>
    private static string RijndaelEncrypt(string pString, string pKey)
    {
        // The key is the UTF-8 bytes of pKey, so its byte length must be a valid key size such as
        // 16.
        byte[] keyBytes = System.Text.Encoding.UTF8.GetBytes(pKey);
        byte[] byteStr = System.Text.Encoding.UTF8.GetBytes(pString);

        System.Security.Cryptography.RijndaelManaged rijandael = new System.Security.Cryptography.RijndaelManaged();
        rijandael.Key = keyBytes;
        // ECB mode with PKCS7 padding sets no IV, and decryption must use the same mode and
        // padding.
        rijandael.Mode = System.Security.Cryptography.CipherMode.ECB;
        rijandael.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
        System.Security.Cryptography.ICryptoTransform transform = rijandael.CreateEncryptor();
        byte[] cipherBytes = transform.TransformFinalBlock(byteStr, 0, byteStr.Length);
        // The cipher bytes are returned as Base64 text, which RijndaelDecrypt decodes first.
        return Convert.ToBase64String(cipherBytes, 0, cipherBytes.Length);
    }

    /// <summary>
    /// Rijndael解密算法
    /// </summary>
    /// <param name="pString">待解密的密文</param>
    /// <param name="pKey">密钥,长度16</param>
    /// <returns></returns>
    private static string RijndaelDecrypt(string pString, string pKey)
    {
        byte[] keyBytes = System.Text.Encoding.UTF8.GetBytes(pKey);
        // The input must be Base64 text from RijndaelEncrypt; the same key string and settings
        // give back the UTF-8 text.
        byte[] byteStr = Convert.FromBase64String(pString);

        System.Security.Cryptography.RijndaelManaged rijandael = new System.Security.Cryptography.RijndaelManaged();
        rijandael.Key = keyBytes;
        rijandael.Mode = System.Security.Cryptography.CipherMode.ECB;
        rijandael.Padding = System.Security.Cryptography.PaddingMode.PKCS7;

        System.Security.Cryptography.ICryptoTransform transform = rijandael.CreateDecryptor();
        byte[] cipherBytes = transform.TransformFinalBlock(byteStr, 0, byteStr.Length);
        return Encoding.UTF8.GetString(cipherBytes); ;
    }
    #endregion


    /// <summary>
    /// Selects paint mode (0) for ScreenPointToWorldPoint.
    /// </summary>
    public void Huabi()
    {
        isnowStatic = 0;
        text.text = "hi";
        
    }

    /// <summary>
    /// Selects erase mode (1) for ScreenPointToWorldPoint.
    /// </summary>
    public void Xiangpicha()
    {
        isnowStatic = 1;
    }


    /// <summary>
    /// Saves the current list under the fixed file name hi, not under NowFileNmae.
    /// </summary>
    public void NowSaveGame()
    {
        string jsons = JsonMapper.ToJson(boxPosList);
        SaveMap(jsons, "hi");
    }

    /// <summary>
    /// Setting NowPlayB stops Update from editing. Both characters get their No2Contorl control and
    /// gravity 1, the arrow buttons show, the view may move, the drawing canvas hides and the end
    /// button shows.
    /// </summary>
    public void NowPlay()
    {
        NowPlayB = true;
        if (PlayerA.GetComponent<No2Contorl>().enabled == false)
        {
            PlayerA.GetComponent<No2Contorl>().enabled = true;
        }
        if (PlayerB.GetComponent<No2Contorl>().enabled == false)
        {
            PlayerB.GetComponent<No2Contorl>().enabled = true;
        }

        if (PlayerA.GetComponent<Rigidbody2D>().gravityScale == 0)//AB都有重力
        {
            PlayerA.GetComponent<Rigidbody2D>().gravityScale = 1;
        }
        if (PlayerB.GetComponent<Rigidbody2D>().gravityScale == 0)//AB都有重力
        {
            PlayerB.GetComponent<Rigidbody2D>().gravityScale = 1;
        }
        //设置箭头
        if (LeftButton.active == false)
        {
            LeftButton.SetActive(true);
        }

        if (RightButton.active == false)
        {
            RightButton.SetActive(true);
        }

        //瓶子可以动了
        creatView.CandoMove = true;
        HuabiCannve.SetActive(false);
        Jieshu.SetActive(true);
        //结束按钮打开
    }

    /// <summary>
    /// Reverses NowPlay and puts the characters back at x = -1 and x = 1 with no gravity, so each
    /// test run starts from the same spot.
    /// </summary>
    public void NowCreatMapButton()
    {
        NowPlayB = false;
        if (PlayerA.GetComponent<No2Contorl>().enabled == true)
        {
            PlayerA.GetComponent<No2Contorl>().enabled = false;
        }
        if (PlayerB.GetComponent<No2Contorl>().enabled == true)
        {
            PlayerB.GetComponent<No2Contorl>().enabled = false;
        }

        // Gravity is reset only when it is exactly 1, the value NowPlay sets.
        if (PlayerA.GetComponent<Rigidbody2D>().gravityScale == 1)
        {
            PlayerA.GetComponent<Rigidbody2D>().gravityScale = 0;
        }
        if (PlayerB.GetComponent<Rigidbody2D>().gravityScale == 1)
        {
            PlayerB.GetComponent<Rigidbody2D>().gravityScale = 0;
        }
        //设置箭头
        if (LeftButton.active == true)
        {
            LeftButton.SetActive(false);
        }

        if (RightButton.active == true)
        {
            RightButton.SetActive(false);
        }

        //瓶子复原
        creatView.CandoMove = false;
        HuabiCannve.SetActive(true);
        Jieshu.SetActive(false);
        PlayerA.transform.position = new Vector3(-1, 0,0);
        PlayerB.transform.position = new Vector3(1, 0, 0);


        //结束按钮关闭
    }

    /// <summary>
    /// Saves to the current file whatever IsAutoSave is set to.
    /// </summary>
    public void NowSave()
    {
        string jsons = JsonMapper.ToJson(boxPosList);
        SaveMap(jsons, NowFileNmae);
    }


}

/// <summary>
/// Coordinates held as double properties; CreatSetMap stores rounded floats in them, and readers
/// cast them back to float.
/// </summary>
public class BoxPos
{
    public double x { get; set; }

    public double y { get; set; }
}

/// <summary>
/// Limits BinaryFormatter in LoadMap to string payloads: any other type name throws
/// SerializationException before an object is built.
/// </summary>
sealed class StringOnlyBinder : SerializationBinder
{
    public override Type BindToType(string assemblyName, string typeName)
    {
        if (typeName == typeof(string).FullName)
            return typeof(string);
        throw new SerializationException("不允许的类型: " + typeName);
    }
}
