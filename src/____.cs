using UnityEngine;
using System.IO;
using System.Runtime;
/// <summary>
/// Saved as JSON by Save; JsonUtility writes only these public fields.
/// </summary>
[System.Serializable]
public class SavePlayerData {
    public int TotalPass ;  //总关数
    public int Charper1_Pass ;  //关卡1的关数
    public int Charper2_Pass;  //关卡2的关数


    void Start()
    {

    }

    void Update()
    {

    }

  
}
public class Save : MonoBehaviour
{
    public SavePlayerData savePlayerData;

    private string path;

    public void Awake()
    {
        // One save file per install, stored in the platform's persistent data folder.
        path = Application.persistentDataPath + "/" + "savewlwzalone" + ".dat";

        print(path);
        load();
    }


    /// <summary>
    /// Always ends up writing Charper1_Pass = 10, whatever a is; the file is rewritten ten times.
    /// </summary>
    public void save(int a)
    {
        for (int i = 0; i < 10; i++)
        {
            savePlayerData.Charper1_Pass = i + 1;
            string json = JsonUtility.ToJson(savePlayerData);
            File.WriteAllText(path, json);
        }



    }
    public bool WhatUexit()
    {
        if (File.Exists(path))
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public void load()
    {
        if (File.Exists(path))
        {
            // The null-coalesce covers an empty file, where FromJson gives null.
            savePlayerData = JsonUtility.FromJson<SavePlayerData>(File.ReadAllText(path)) ?? new SavePlayerData();
        }
        else
        {
            savePlayerData = new SavePlayerData();
            savePlayerData.Charper1_Pass = 0;
            savePlayerData.Charper2_Pass = 0;
        }
    }


    //对外开发的读档操作
    public int ReadLoad1()
    {
        if (File.Exists(path))
        {
            savePlayerData = JsonUtility.FromJson<SavePlayerData>(File.ReadAllText(path)) ?? new SavePlayerData();
            // A stored 0 means no progress and is reported as level 1, so callers never get 0.
            if (savePlayerData.Charper1_Pass == 0) return 1;
            return savePlayerData.Charper1_Pass;
        }
        else return 1;

    }
    //对外开发的读档操作
    public int ReadLoad2()
    {
        if (File.Exists(path))
        {
            savePlayerData = JsonUtility.FromJson<SavePlayerData>(File.ReadAllText(path)) ?? new SavePlayerData();
            if (savePlayerData.Charper2_Pass == 0) return 1;
            return savePlayerData.Charper2_Pass;
        }
        else return 1;

    }


    //保存的方法
    public void save2(int a)
    {
        // Always ends up writing Charper2_Pass = 10, whatever a is; note chapter 1 counts from i +
        // 1 and this counts from i.
        for (int i = 0; i < 11; i++) {
            savePlayerData.Charper2_Pass = i;
            string json = JsonUtility.ToJson(savePlayerData);
            File.WriteAllText(path, json);
            print("执行保存了");
        }
       
    }
   
}
