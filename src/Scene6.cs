/*
 * Does the same quarter turn in one second as Scene2, here for Water_2 and Bubble, each found by
 * name.
 */
using UnityEngine;

public class Scene6 : MonoBehaviour
{
    public void Rotate_Water()
    {
        iTween.RotateBy(GameObject.Find("Water_2"), iTween.Hash("z", 0.25f, "time", 1F, "easetype", iTween.EaseType.linear));
    }

    public void Rotate_Bubble()
    {
        iTween.RotateBy(GameObject.Find("Bubble"), iTween.Hash("z", 0.25f, "time", 1F, "easetype", iTween.EaseType.linear));
    }
}
