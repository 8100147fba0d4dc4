// Does the host's part for chapter 1: builds the scene "Charep1", lets it resume from the save,
// then holds the "right" button until the blocks touch and the level is passed.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;

if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH")))
{
    string dir = Path.Combine(Path.GetTempPath(), "charep1-" + Guid.NewGuid().ToString("N"));
    Directory.CreateDirectory(dir);
    Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dir);
}

string F(float v) => v.ToString("0.###", CultureInfo.InvariantCulture);
Charep1Scene.Parts s = Charep1Scene.Build();
void Blocks(string when) => Console.WriteLine($"blocks x {when}: red {F(s.red.transform.position.x)}, blue {F(s.blue.transform.position.x)}");

// Resume (Contorl.Start -> loadNowPass -> Speen.End2), until input is free again.
for (int i = 0; i < 500 && (i < 2 || Contorl.isPass || OnButtonPressed.isPass || !Speen.Nowmove || !s.right.gameObject.activeSelf); i++) UnityHost.Frame();
float level = s.speen.querylevel(), mapX = s.map.transform.position.x;
Console.WriteLine("level before: " + F(level));
Console.WriteLine("map x before: " + F(mapX));
Blocks("before");

s.right.OnPointerDown(new PointerEventData());
bool passed = false;
for (int i = 0; i < 500 && !passed; i++)
{
    UnityHost.Frame();
    passed = Contorl.isPass;
}
s.right.OnPointerUp(new PointerEventData());
Blocks("at the touch");
// The pass: Speen.End moves the map and places the blocks, relieve frees input 0.8 s later.
for (int i = 0; i < 500 && passed && (Contorl.isPass || !Speen.Nowmove); i++) UnityHost.Frame();

Console.WriteLine("level after: " + F(s.speen.querylevel()));
Console.WriteLine("map x after: " + F(s.map.transform.position.x));
Blocks("after");
Console.WriteLine("saved progress (Save.ReadLoad1): " + s.save.ReadLoad1());
Console.WriteLine("clip the pass played: " + (s.music.audioSource1.clip ? s.music.audioSource1.clip.name : "none"));
bool moved = passed && s.speen.querylevel() == level + 1 && Math.Abs(s.map.transform.position.x - (mapX - 6f)) < 1e-3f;
Console.WriteLine(moved ? "level passed" : "level not passed");
return moved ? 0 : 1;
