// Stand-in for tk2dSprite, from the 2D Toolkit Unity add-on that no registry serves: it keeps the name of the sprite it shows.
using UnityEngine;

public class tk2dSprite : Component
{
    public string spriteName;
    /// <summary>
    /// Only the name is stored; no sprite collection is looked up or checked.
    /// </summary>
    public void SetSprite(string name) => spriteName = name;
}
