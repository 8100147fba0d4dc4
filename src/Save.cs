/*
 * Keeps chapter progress as JSON in a .dat file under Application.persistentDataPath. Awake builds
 * the path and loads it. save and save2 rewrite the whole file with one chapter's field changed.
 * ReadLoad1 and ReadLoad2 reread the file and return the level to start from.
 */
using UnityEngine;
using System.IO;
using System.Runtime;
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
        // path must be set before load or any save runs; Awake does both, so callers should use
        // this no earlier than their own Start.
        path = Application.persistentDataPath + "/" + "savewlwzalone" + ".dat";

        print(path);
        load();
    }


    /// <summary>
    /// passedLevel is the level just passed, so the level after it is stored as chapter 1 progress.
    /// </summary>
    public void save(int passedLevel)
    {
        savePlayerData.Charper1_Pass = passedLevel + 1;
        string json = JsonUtility.ToJson(savePlayerData);
        File.WriteAllText(path, json);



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
            // The ?? fallback gives an all-zero record when parsing yields null.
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
            // A stored 0 means no progress and maps to level 1. Example: save(3) stores 4, so this
            // returns 4; a file written only by save2 still holds 0 here and returns 1.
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
    public void save2(int nextLevel)
    {
        // nextLevel is stored as it is: ViewContorl.DoEnd already passes the level after the one passed.
        savePlayerData.Charper2_Pass = nextLevel;
        string json = JsonUtility.ToJson(savePlayerData);
        File.WriteAllText(path, json);
        print("执行保存了");
       
    }
   
}
