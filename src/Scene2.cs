/*
 * Turns Water, Honey and Sugar, each found by name, a quarter turn (90 degrees about z) through
 * iTween, at a steady rate over one second.
 */
using UnityEngine;

public class Scene2 : MonoBehaviour
{
    public void Rotate_Water()
    {
        iTween.RotateBy(GameObject.Find("Water"), iTween.Hash("z", 0.25f, "time", 1F, "easetype", iTween.EaseType.linear));
    }

    public void Rotate_Honey()
    {
        iTween.RotateBy(GameObject.Find("Honey"), iTween.Hash("z", 0.25f, "time", 1F, "easetype", iTween.EaseType.linear));
    }

    public void Rotate_Sugar()
    {
        iTween.RotateBy(GameObject.Find("Sugar"), iTween.Hash("z", 0.25f, "time", 1F, "easetype", iTween.EaseType.linear));
    }
}
