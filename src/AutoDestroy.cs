/*
 * Fades the first child's material alpha linearly to zero over destroyTime seconds, when the
 * object is destroyed.
 */
using UnityEngine;

public class AutoDestroy : MonoBehaviour {

    [HideInInspector]
    public float destroyTime;

    void Start ()
    {
        Destroy(gameObject, destroyTime);
    }

    void Update ()
    {
        Color c = transform.GetChild(0).renderer.material.GetColor("_Color");
        c.a -= Time.deltaTime / destroyTime;
        transform.GetChild(0).renderer.material.SetColor("_Color", c);
    }
}
