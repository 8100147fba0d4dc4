/*
 * Spins this object around its Z axis and reads its rotation back through non-public Transform
 * members into v3 each frame.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public class Rotate : MonoBehaviour
{
    public Vector3 v3;

    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        // speed is in degrees per second; at speed 90 and 60 fps, each frame adds 1.5 degrees.
        transform.Rotate(new Vector3(0, 0, 1) * Time.deltaTime * speed);



        v3 = GetInspectorRotationValueMethod(transform);

        if (40 <= v3.z)
        {
            var a = v3.z;
        }
    }


    ///<summary>
    ///通过反射机制获取inspector界面的rotation值
    ///</summary>

    public Vector3 GetInspectorRotationValueMethod(Transform transform)
    {
        Type transformType = transform.GetType();

        //unity 5.3 later get the value method （API >= 5.3）
        PropertyInfo m_propertyInfo_rotationOrder = transformType.GetProperty("rotationOrder", BindingFlags.Instance | BindingFlags.NonPublic);
        // The current rotation order is passed back into GetLocalEulerAngles, so the angles come
        // out in that order.
        object m_OldRotationOrder = m_propertyInfo_rotationOrder.GetValue(transform, null);
        MethodInfo m_methodInfo_GetLocalEulerAngles = transformType.GetMethod("GetLocalEulerAngles", BindingFlags.Instance | BindingFlags.NonPublic);
        object value = m_methodInfo_GetLocalEulerAngles.Invoke(transform, new object[] { m_OldRotationOrder });
        // The two Remove calls drop the first and last characters, the parentheses: "(0.0, 0.0,
        // 45.0)" splits into 0.0, 0.0 and 45.0, and InvariantCulture reads the period as the
        // decimal point on any device locale.
        string[] angles = value.ToString().Remove(0, 1).Remove(value.ToString().Length - 2, 1).Split(',');


        return new Vector3(float.Parse(angles[0], CultureInfo.InvariantCulture), float.Parse(angles[1], CultureInfo.InvariantCulture),
            float.Parse(angles[2], CultureInfo.InvariantCulture));
    }
}
