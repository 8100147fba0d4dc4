/*
 * Checks Save's JSON file savewlwzalone.dat under the per-test data path. Chapter 1 and chapter 2
 * progress, written from different scenes, must both survive. ReadLoad1 and ReadLoad2 must report
 * 1 when the file is absent, when it stores zeros, and after an empty file has been read.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SaveTests : SceneTest
{
    /// <summary>
    /// dataPath is new for each test, so each test starts without this file.
    /// </summary>
    string SaveFile => Path.Combine(dataPath, "savewlwzalone.dat");

    [Fact]
    public void SaveKeepsBothChaptersProgressInTheSaveFile()
    {
        Save chapter1 = Add<Save>("Save");
        UnityHost.Frame();
        chapter1.save(3);
        // Loading scene 3 and adding a new Save there checks that save2 keeps the chapter 1 value
        // already in the file.
        SceneManager.LoadScene(3);
        UnityHost.Frame();
        Save chapter2 = Add<Save>("Save");
        UnityHost.Frame();
        chapter2.save2(2);

        SavePlayerData data = JsonUtility.FromJson<SavePlayerData>(File.ReadAllText(SaveFile));
        // save gets the level just passed and keeps the next; save2 gets the value to keep.
        Assert.Equal((4, 2), (data.Charper1_Pass, data.Charper2_Pass));
        Assert.Equal((4, 2), (chapter2.ReadLoad1(), chapter2.ReadLoad2()));
        Assert.Empty(errors);
    }

    [Fact]
    public void ReadLoadGivesOneForNoFileOrAStoredZeroAndAnEmptyFileReadsAsNewData()
    {
        Save save = Add<Save>("Save");
        UnityHost.Frame();
        Assert.Equal((1, 1), (save.ReadLoad1(), save.ReadLoad2()));
        // A stored zero reads back as 1, the same as an absent file.
        File.WriteAllText(SaveFile, "{\"TotalPass\":0,\"Charper1_Pass\":0,\"Charper2_Pass\":0}");
        Assert.Equal((1, 1), (save.ReadLoad1(), save.ReadLoad2()));

        // An empty file must not throw. The new Save's data starts at 0 while both readers still
        // give 1.
        File.WriteAllText(SaveFile, "");
        Save fresh = Add<Save>("Save");
        UnityHost.Frame();
        Assert.Equal(0, fresh.savePlayerData.Charper1_Pass);
        Assert.Equal((1, 1), (fresh.ReadLoad1(), fresh.ReadLoad2()));
        Assert.Empty(errors);
    }
}
