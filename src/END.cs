/*
 * Slows time to 0.3 when a collider tagged "Domino" hits this object. Update restores normal speed
 * once the object's z rotation, read the way the Inspector shows it, drops below -45 degrees.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class END : MonoBehaviour
{

    
    public Camera camera;

 
    void Start()
    {
        
    }

   
    void Update()
    {


        if (GetInspectorRotationValueMethod(transform).z< -45)
        {
            Time.timeScale = 1;
            return;
             
        }


    }

    public Vector3 GetInspectorRotationValueMethod(Transform transform)
    {     
     
        System.Type type = transform.GetType();
        // The non-public rotation order and GetLocalEulerAngles are reached by reflection, so the
        // result matches the Inspector's angles rather than transform.eulerAngles.
        object rotationOrder = type.GetProperty("rotationOrder", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(transform, null);
        string eulerText = type.GetMethod("GetLocalEulerAngles", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(transform, new object[] { rotationOrder }).ToString().Remove(0, 1);
        // For example, "(0.0, 0.0, -50.0)" loses its first and last characters and splits into
        // "0.0", " 0.0" and " -50.0", which gives z -50.
        string[] splitStr = eulerText.Remove(eulerText.Length - 1, 1).Split(',');
        // Vector3.ToString writes the numbers in the invariant culture, so they are read in it too.
        return new Vector3(float.Parse(splitStr[0], CultureInfo.InvariantCulture), float.Parse(splitStr[1], CultureInfo.InvariantCulture), float.Parse(splitStr[2], CultureInfo.InvariantCulture));

    }


    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag== "Domino")
        {
            Time.timeScale = 0.3f;
        }
    }





}
