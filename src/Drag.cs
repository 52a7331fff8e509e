/*
 * Lets the player drag a scene object with the mouse and, once it is dragged inside a fixed
 * rectangle, runs that object's scripted reaction, with the object's name choosing the branch.
 * OnMouseDown stores the gap between the object and the cursor's world point, hides the cursor and
 * starts name-specific hints. OnMouseDrag moves the object by that gap each frame and then tests
 * its drop rectangle, and OnMouseUp shows the cursor and resets the hint. A drop notifies Scene2
 * or Scene6, or packs a box into the Van, then removes this component so the drop fires once;
 * OnDestroy then restores the cursor.
 */
using UnityEngine;

/// <summary>
/// Unity's OnMouse callbacks need a collider under the cursor, so a BoxCollider is added along with
/// this component if the object has none.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{
    /// <summary>
    /// Only its z is read, as the depth for the screen-to-world conversions in both OnMouseDown and
    /// OnMouseDrag, so grab and drag use the same depth and the stored offset stays consistent.
    /// </summary>
    private Vector3 screenPoint;
    /// <summary>
    /// World-space gap from the cursor point to the object at grab time; adding it back while
    /// dragging keeps the grab point under the cursor, e.g. object at (1, 2) and cursor point (0.5,
    /// 1.5) give offset (0.5, 0.5), so moving the cursor point to (2, 2) puts the object at (2.5,
    /// 2.5).
    /// </summary>
    private Vector3 offset;
    /// <summary>
    /// Raised on grab before any name-specific logic; it may have no subscribers, hence the null
    /// check before each call.
    /// </summary>
    public event System.Action ActionDownEvent;

    /// <summary>
    /// Raised every drag frame after the object has moved but before the drop check, so listeners
    /// see the new position even on the frame a drop happens.
    /// </summary>
    public event System.Action ActionMoveEvent;

    /// <summary>
    /// Raised on release after the cursor is shown again; once a drop has removed this component,
    /// release no longer reaches it and this event does not fire.
    /// </summary>
    public event System.Action ActionUpEvent;

    private void OnMouseDown()
    {
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        // Stays hidden for the whole drag and comes back in OnMouseUp, or in OnDestroy when a drop
        // removes the component first.
        Cursor.visible = false;
        
        if (ActionDownEvent != null)
            ActionDownEvent();

        // Honey and Sugar share one hint: their own pulse stops, and Indicator1 is drawn at
        // sorting order 7 and pulses; the order goes back to 0 in OnMouseUp or in the Honey drop
        // branch.
        if (this.gameObject.transform.name == "Honey")
        {
            // Stops only ScaleTo tweens on the object found under this name, so other tween types
            // on it keep running.
            iTween.Stop(GameObject.Find("Honey"), "ScaleTo");
            GameObject.Find("Indicator1").GetComponent<Renderer>().sortingOrder = 7;
            // With pingpong, Indicator1 loops between its current scale and 0.7 on x and y (z 0),
            // taking 0.5 s each way until stopped or replaced.
            iTween.ScaleTo(GameObject.Find("Indicator1"), iTween.Hash("scale", new Vector3(0.700F, 0.7F, 0F), "time", 0.5F, "easetype", iTween.EaseType.linear, "looptype", "pingpong"));
        }

        if (this.gameObject.transform.name == "Sugar")
        {
            iTween.Stop(GameObject.Find("Sugar"), "ScaleTo");
            GameObject.Find("Indicator1").GetComponent<Renderer>().sortingOrder = 7;
            iTween.ScaleTo(GameObject.Find("Indicator1"), iTween.Hash("scale", new Vector3(0.700F, 0.7F, 0F), "time", 0.5F, "easetype", iTween.EaseType.linear, "looptype", "pingpong"));
        }
        if (this.gameObject.transform.name == "Bubble")
        {
            // Bubble only stops its own pulse; it starts no indicator hint.
            iTween.Stop(GameObject.Find("Bubble"), "ScaleTo");
        }
    }

    private void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // Moves in world space on every frame the button is held, before any drop check, so the
        // object follows the cursor freely until it enters its rectangle.
        transform.position = curPosition;


        if (ActionMoveEvent != null)
            ActionMoveEvent();

        //Scene_2
        if (this.gameObject.transform.name == "Water")
        {
            // Water, Honey and Sugar share one drop rectangle with strict bounds, x between -2.86
            // and 0.69 and y between 1.14 and 2.77; Water at (0, 2) passes all four checks, while
            // x exactly 0.69 fails the second.
            if (this.gameObject.transform.position.x > -2.86f)
            {
                if (this.gameObject.transform.position.x < 0.69f)
                {
                    if (this.gameObject.transform.position.y > 1.14f)
                    {
                        if (this.gameObject.transform.position.y < 2.77f)
                        {
                            // The Water drop slides the Indicator hint to (12.53, -1.82) over 0.7
                            // s while Scene2 reacts.
                            iTween.MoveTo(GameObject.Find("Indicator"), iTween.Hash("x", 12.530097f, "y", -1.816902F, "time", 0.7F, "easetype", iTween.EaseType.linear));
                            GameObject.Find("Scene2").GetComponent<Scene2>().Rotate_Water();
                            // Destroy takes effect at the end of the frame, so the rest of this
                            // method still runs; from the next frame no drag or up callbacks reach
                            // this object, which makes the drop fire once.
                            Destroy(this.gameObject.GetComponent<Drag>());
                        }
                    }
                }
            }
        }

        if (this.gameObject.transform.name == "Honey")
        {
            if (this.gameObject.transform.position.x > -2.86f)
            {
                if (this.gameObject.transform.position.x < 0.69f)
                {
                    if (this.gameObject.transform.position.y > 1.14f)
                    {
                        if (this.gameObject.transform.position.y < 2.77f)
                        {
                            GameObject.Find("Scene2").GetComponent<Scene2>().Rotate_Honey();
                            // Resets Indicator1 here because the removed component will not get
                            // OnMouseUp, then parks it at a fixed point; assigning a Vector2 to
                            // position sets z to 0.
                            GameObject.Find("Indicator1").GetComponent<Renderer>().sortingOrder = 0;
                            GameObject.Find("Indicator1").GetComponent<Transform>().position = new Vector2(-1.269157f,3.116341f);

                            Destroy(this.gameObject.GetComponent<Drag>());
                        }
                    }
                }
            }
            
        }

        if (this.gameObject.transform.name == "Sugar")
        {
            if (this.gameObject.transform.position.x > -2.86f)
            {
                if (this.gameObject.transform.position.x < 0.69f)
                {
                    if (this.gameObject.transform.position.y > 1.14f)
                    {
                        if (this.gameObject.transform.position.y < 2.77f)
                        {
                            // The Sugar drop slides Indicator1 to (8.53, 2.82) over 0.7 s rather
                            // than resetting its sorting order.
                            iTween.MoveTo(GameObject.Find("Indicator1"), iTween.Hash("x", 8.530097F, "y", 2.819821F, "time", 0.7F, "easetype", iTween.EaseType.linear));
                            GameObject.Find("Scene2").GetComponent<Scene2>().Rotate_Sugar();
                            Destroy(this.gameObject.GetComponent<Drag>());
                        }
                    }
                }
            }

        }

        //Scene_6
        if (this.gameObject.transform.name == "Water_2")
        {
            // Water_2 has its own rectangle, x in (-4.63, -1.74) and y in (0.10, 1.88), and
            // notifies Scene6 rather than Scene2.
            if (this.gameObject.transform.position.x > -4.63f)
            {
                if (this.gameObject.transform.position.x < -1.74f)
                {
                    if (this.gameObject.transform.position.y > 0.10f)
                    {
                        if (this.gameObject.transform.position.y < 1.88f)
                        {
                            iTween.MoveTo(GameObject.Find("Indicator"), iTween.Hash("x", -8.530097F, "y", -1.136375f, "time", 0.7F, "easetype", iTween.EaseType.linear));
                            GameObject.Find("Scene6").GetComponent<Scene6>().Rotate_Water();
                            Destroy(this.gameObject.GetComponent<Drag>());
                        }
                    }
                }
            }
        }

        if (this.gameObject.transform.name == "Bubble")
        {
            // Bubble's rectangle is x in (1.35, 3.62) and y in (1.20, 2.98); a drop moves
            // Indicator2, changes the sprite, then lets Scene6 react.
            if (this.gameObject.transform.position.x > 1.35f)
            {
                if (this.gameObject.transform.position.x < 3.62f)
                {
                    if (this.gameObject.transform.position.y > 1.20f)
                    {
                        if (this.gameObject.transform.position.y < 2.98f)
                        {
                            iTween.MoveTo(GameObject.Find("Indicator2"), iTween.Hash("x", -8.530097F, "y", -1.136375f, "time", 0.7F, "easetype", iTween.EaseType.linear));
                            // Switches the tk2dSprite on the object named Bubble to the named
                            // sprite before Scene6 is told.
                            GameObject.Find("Bubble").GetComponent<tk2dSprite>().SetSprite("botle2");
                            GameObject.Find("Scene6").GetComponent<Scene6>().Rotate_Bubble();
                            Destroy(this.gameObject.GetComponent<Drag>());
                        }
                    }
                }
            }

        }

        //Scene_8
        if (this.gameObject.transform.name == "Box")
        {
            // Box through Box7 all share this rectangle, x in (-1.525, 0.486) and y in (0.335,
            // 1.709); they differ only in the slot they snap to and in what follows.
            if (this.gameObject.transform.position.x > -1.525f)
            {
                if (this.gameObject.transform.position.x < 0.486f)
                {
                    if (this.gameObject.transform.position.y > 0.335f)
                    {
                        if (this.gameObject.transform.position.y < 1.709f)
                        {

                            // Snaps the box to its slot. The first five slots form a row at y
                            // about 0.72, spaced about 0.36 in x (-1.18, -0.83, -0.47, -0.11,
                            // 0.23), and Box5 to Box7 fill a higher row at y about 1.0 with a
                            // wider 0.8 x scale.
                            this.gameObject.transform.position = new Vector2(-1.184427F, 0.7313955F); // 0.6,0.6 Scaled Van In
                            this.gameObject.transform.localScale = new Vector2(0.600F, 0.600F);
                            // Parenting after the position and scale are set keeps that world
                            // placement, since the parent setter preserves the world transform by
                            // default, and from then on the box moves with the Van.
                            this.gameObject.transform.parent = GameObject.Find("Van").transform;
                            // Brings Box1 to (-0.915, -0.867) over 0.5 s; every box but Box7
                            // brings the next one to this same point, so the boxes come up one at
                            // a time.
                            iTween.MoveTo(GameObject.Find("Box1"), iTween.Hash("x", -0.9152552F, "y", -0.8674883F, "time", 0.5F, "easetype", iTween.EaseType.linear));
                            Destroy(this.gameObject.GetComponent<Drag>());
                            // The star burst and the in-van sound play on every box drop.
                            GameObject.Find("Star_Particle").GetComponent<ParticleSystem>().Play();
                            GameObject.Find("InVan_Sound").GetComponent<AudioSource>().Play();
                            // For Second Drop
                            iTween.MoveTo(GameObject.Find("Indicator2"), iTween.Hash("x", 7.2454762F, "y", 0.5829837F, "time", 0.5F, "easetype", iTween.EaseType.linear));
                        }
                    }
                }
            }
        }
        if (this.gameObject.transform.name == "Box1")
        {
            if (this.gameObject.transform.position.x > -1.525f)
            {
                if (this.gameObject.transform.position.x < 0.486f)
                {
                    if (this.gameObject.transform.position.y > 0.335f)
                    {
                        if (this.gameObject.transform.position.y < 1.709f)
                        {

                            // Same steps as Box, with the next slot along the row and Box2 brought
                            // forward.
                            this.gameObject.transform.position = new Vector2(-0.831018F, 0.7216151F);
                            this.gameObject.transform.localScale = new Vector2(0.600F, 0.600F);
                            this.gameObject.transform.parent = GameObject.Find("Van").transform;
                            iTween.MoveTo(GameObject.Find("Box2"), iTween.Hash("x", -0.9152552F, "y", -0.8674883F, "time", 0.5F, "easetype", iTween.EaseType.linear));
                            Destroy(this.gameObject.GetComponent<Drag>());
                            GameObject.Find("InVan_Sound").GetComponent<AudioSource>().Play();
                            GameObject.Find("Star_Particle").GetComponent<ParticleSystem>().Play();
                        }
                    }
                }
            }
        }
        if (this.gameObject.transform.name == "Box2")
        {
            if (this.gameObject.transform.position.x > -1.525f)
            {
                if (this.gameObject.transform.position.x < 0.486f)
                {
                    if (this.gameObject.transform.position.y > 0.335f)
                    {
                        if (this.gameObject.transform.position.y < 1.709f)
                        {

                            this.gameObject.transform.position = new Vector2(-0.4684274F, 0.7216151F);
                            this.gameObject.transform.localScale = new Vector2(0.600F, 0.600F);
                            this.gameObject.transform.parent = GameObject.Find("Van").transform;
                            iTween.MoveTo(GameObject.Find("Box3"), iTween.Hash("x", -0.9152552F, "y", -0.8674883F, "time", 0.5F, "easetype", iTween.EaseType.linear));
                            Destroy(this.gameObject.GetComponent<Drag>());
                            GameObject.Find("InVan_Sound").GetComponent<AudioSource>().Play();
                            GameObject.Find("Star_Particle").GetComponent<ParticleSystem>().Play();
                        }
                    }
                }
            }
        }
        if (this.gameObject.transform.name == "Box3")
        {
            if (this.gameObject.transform.position.x > -1.525F)
            {
                if (this.gameObject.transform.position.x < 0.486f)
                {
                    if (this.gameObject.transform.position.y > 0.335f)
                    {
                        if (this.gameObject.transform.position.y < 1.709f)
                        {

                            this.gameObject.transform.position = new Vector2(-0.1085355F, 0.7216151F);
                            this.gameObject.transform.localScale = new Vector2(0.600F, 0.600F);
                            this.gameObject.transform.parent = GameObject.Find("Van").transform;
                            iTween.MoveTo(GameObject.Find("Box4"), iTween.Hash("x", -0.9152552F, "y", -0.8674883F, "time", 0.5F, "easetype", iTween.EaseType.linear));
                            Destroy(this.gameObject.GetComponent<Drag>());
                            GameObject.Find("Star_Particle").GetComponent<ParticleSystem>().Play();
                            GameObject.Find("InVan_Sound").GetComponent<AudioSource>().Play();
                        }
                    }
                }
            }
        }
        
        if (this.gameObject.transform.name == "Box4")
        {
            if (this.gameObject.transform.position.x > -1.525F)
            {
                if (this.gameObject.transform.position.x < 0.486f)
                {
                    if (this.gameObject.transform.position.y > 0.335f)
                    {
                        if (this.gameObject.transform.position.y < 1.709f)
                        {

                            this.gameObject.transform.position = new Vector2(0.2343347F, 0.7216151F);
                            this.gameObject.transform.localScale = new Vector2(0.600F, 0.600F);
                            this.gameObject.transform.parent = GameObject.Find("Van").transform;
                            iTween.MoveTo(GameObject.Find("Box5"), iTween.Hash("x", -0.9152552F, "y", -0.8674883F, "time", 0.5F, "easetype", iTween.EaseType.linear));
                            Destroy(this.gameObject.GetComponent<Drag>());
                            GameObject.Find("Star_Particle").GetComponent<ParticleSystem>().Play();
                            GameObject.Find("InVan_Sound").GetComponent<AudioSource>().Play();
                        }
                    }
                }
            }
        }

        if (this.gameObject.transform.name == "Box5")
        {
            if (this.gameObject.transform.position.x > -1.525F)
            {
                if (this.gameObject.transform.position.x < 0.486f)
                {
                    if (this.gameObject.transform.position.y > 0.335f)
                    {
                        if (this.gameObject.transform.position.y < 1.709f)
                        {

                            this.gameObject.transform.position = new Vector2(-0.9661929F, 0.9951594F);
                            this.gameObject.transform.localScale = new Vector2(0.8F, 0.600F);
                            this.gameObject.transform.parent = GameObject.Find("Van").transform;
                            // Box6 is brought up next, to the same point as every earlier box.
                            iTween.MoveTo(GameObject.Find("Box6"), iTween.Hash("x", -0.9152552F, "y", -0.8674883F, "time", 0.5F, "easetype", iTween.EaseType.linear));
                            Destroy(this.gameObject.GetComponent<Drag>());
                            GameObject.Find("Star_Particle").GetComponent<ParticleSystem>().Play();
                            GameObject.Find("InVan_Sound").GetComponent<AudioSource>().Play();
                        }
                    }
                }
            }
        }
        if (this.gameObject.transform.name == "Box6")
        {
            if (this.gameObject.transform.position.x > -1.525F)
            {
                if (this.gameObject.transform.position.x < 0.486f)
                {
                    if (this.gameObject.transform.position.y > 0.335f)
                    {
                        if (this.gameObject.transform.position.y < 1.709f)
                        {

                            this.gameObject.transform.position = new Vector2(-0.4712953F, 0.9951594F);
                            this.gameObject.transform.localScale = new Vector2(0.8F, 0.600F);
                            this.gameObject.transform.parent = GameObject.Find("Van").transform;
                            iTween.MoveTo(GameObject.Find("Box7"), iTween.Hash("x", -0.9152552F, "y", -0.8674883F, "time", 0.5F, "easetype", iTween.EaseType.linear));
                            Destroy(this.gameObject.GetComponent<Drag>());
                            GameObject.Find("Star_Particle").GetComponent<ParticleSystem>().Play();
                            GameObject.Find("InVan_Sound").GetComponent<AudioSource>().Play();
                        }
                    }
                }
            }

        }
        
        if (this.gameObject.transform.name == "Box7")
        {
            if (this.gameObject.transform.position.x > -1.525F)
            {
                if (this.gameObject.transform.position.x < 0.486f)
                {
                    if (this.gameObject.transform.position.y > 0.335f)
                    {
                        if (this.gameObject.transform.position.y < 1.709f)
                        {

                            // Box7 fills the last slot and, instead of bringing another box
                            // forward, starts the ending sequence.
                            this.gameObject.transform.position = new Vector2(0.02583927F, 0.9951594F);
                            this.gameObject.transform.localScale = new Vector2(0.8F, 0.600F);
                            this.gameObject.transform.parent = GameObject.Find("Van").transform;
                            Destroy(this.gameObject.GetComponent<Drag>());
                            GameObject.Find("InVan_Sound").GetComponent<AudioSource>().Play();
                            GameObject.Find("Van_Sound").GetComponent<AudioSource>().Play();
                            // Only x is given, so the Door slides horizontally to -0.538 in 0.7 s
                            // and keeps its y.
                            iTween.MoveTo(GameObject.Find("Door"), iTween.Hash("x", -0.5383798F, "time", 0.7F, "easetype", iTween.EaseType.linear));
                            GameObject.Find("Star_Particle").GetComponent<ParticleSystem>().Play();
                            // The 0.8 s delay lets the 0.7 s door move finish before the Van
                            // drives to x 6.8 over 2 s; both wheels get the same delay, so they
                            // start turning as the van starts.
                            iTween.MoveTo(GameObject.Find("Van"), iTween.Hash("x", 6.8F, "time", 2F, "delay", 0.8f, "easetype", iTween.EaseType.linear));
                            iTween.RotateBy(GameObject.Find("Wheel1"), iTween.Hash("z", -360f, "delay", 0.8f, "speed", 500f, "easetype", iTween.EaseType.linear));
                            iTween.RotateBy(GameObject.Find("Wheel2"), iTween.Hash("z", -360f, "delay", 0.8f, "speed", 500f, "easetype", iTween.EaseType.linear));
                            GameObject.Find("Bubble_Particle").GetComponent<ParticleSystem>().Play();
                            GameObject.Find("Candy_Particle").GetComponent<ParticleSystem>().Play();
                            // The end buttons bounce in with staggered delays, More at 1.7 s,
                            // Rate_Us at 1.8 s and Replay at 2 s, while their pingpong scale
                            // pulses start at once.
                            iTween.MoveTo(GameObject.Find("Replay"), iTween.Hash("x", 2.23852f, "y", 0.7995286F, "time", 0.7F, "delay", 2f, "easetype", iTween.EaseType.easeInOutBounce));
                            iTween.ScaleTo(GameObject.Find("Replay"), iTween.Hash("scale", new Vector3(0.800F, 0.8F, 0F), "time", 0.5F, "easetype", iTween.EaseType.easeInElastic, "looptype", "pingpong"));
                            iTween.MoveTo(GameObject.Find("Rate_Us"), iTween.Hash("x", 2.870156F, "y", -0.7218816F, "time", 0.7F, "delay", 1.8f, "easetype", iTween.EaseType.easeInOutBounce));
                            iTween.ScaleTo(GameObject.Find("Rate_Us"), iTween.Hash("scale", new Vector3(0.900F, 0.900F, 0F), "time", 0.5F, "easetype", iTween.EaseType.easeInOutBounce, "looptype", "pingpong"));
                            iTween.MoveTo(GameObject.Find("More"), iTween.Hash("x", 3.569840F, "y", -2.206524F, "time", 0.7F, "delay", 1.7f, "easetype", iTween.EaseType.easeInOutBounce));
                            iTween.ScaleTo(GameObject.Find("More"), iTween.Hash("scale", new Vector3(0.800F, 0.800F, 0F), "time", 0.600F, "easetype", iTween.EaseType.linear, "looptype", "pingpong"));
                            // Turns the background sound up to full volume for the ending.
                            GameObject.Find("Bg_Sound").GetComponent<AudioSource>().volume = 1F;

                        }
                    }
                }
            }
        }
    }

    // A drop removes this script before the mouse comes up, so the cursor is shown again here too.
    private void OnDestroy()
    {
        Cursor.visible = true;
    }

    private void OnMouseUp()
    {
        // Runs only when the button is released without a drop, since a drop removes this
        // component first; Honey and Sugar then return Indicator1 to sorting order 0.
        Cursor.visible = true;
        if (ActionUpEvent != null)
            ActionUpEvent();
        
        if (this.gameObject.transform.name == "Honey")
        {
            GameObject.Find("Indicator1").GetComponent<Renderer>().sortingOrder = 0;
        }

        if (this.gameObject.transform.name == "Sugar")
        {
            GameObject.Find("Indicator1").GetComponent<Renderer>().sortingOrder = 0;
        }
    }
}
