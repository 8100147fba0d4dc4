/*
 * Serializable pair of a public int and a public string.
 */
using UnityEngine;
[System.Serializable]
public class SaveXLH
{
    public int shu;
    public string wen;
}
