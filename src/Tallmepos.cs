/*
 * Logs this object's world and local position every frame.
 */
using UnityEngine;

public class Tallmepos : MonoBehaviour
{
    void Update()
    {
        print("世界"+gameObject.transform.position);
        print("本地"+gameObject.transform.localPosition);
    }
}
