/*
 * Lets the player drag four items, Item_1 to Item_4, and a Mixer, told apart by GameObject name,
 * with the same press, drag and release flow as Drag1 and the same shared GameManager.is_Old_Pos.
 * While an item is dragged, a Hand_1 object is reset and looped with iTween toward a point inside
 * a central drop zone. Dropping the item there places and scales it, calls that item's rotate
 * method on the Scene_5 object's SceneFive, and removes this component. Dragging the Mixer inside
 * a lower zone fades Mixing_Layer in and three other layers out a step per frame; an opaque
 * Mixing_Layer sends the mixer away and sets b_isNext5. A release without a drop shrinks the
 * object and returns it to its saved local position.
 */
using UnityEngine;
/// <summary>
/// The mouse callbacks below fire only on objects with a collider, and this attribute has the
/// editor add a BoxCollider with the component.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Drag5 : MonoBehaviour {
    /// <summary>
    /// Only its z is read, as the ScreenToWorldPoint depth; this class never assigns it, so that
    /// depth is 0.
    /// </summary>
    private Vector3 screenPoint;
    /// <summary>
    /// World-space gap between the object and the cursor at press time, added back each drag frame
    /// so the grabbed spot stays under the cursor.
    /// </summary>
    private Vector3 offset;

    /// <summary>
    /// Raised on press, on each drag frame and on release, and only when something has subscribed.
    /// </summary>
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

    void OnMouseDown()
    {

        // Calculate object offset
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

        Cursor.visible = false;

        // Call delegate event
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }

        // Saved after ActionDownEvent runs; Drag1 writes this same field, so only the most recent
        // press's position is kept.
        GameManager.Instance.is_Old_Pos = transform.localPosition;
    }

    /// <summary>
    /// Called every frame while the button is held after a press on this collider, so all the steps
    /// below repeat per frame.
    /// </summary>
    void OnMouseDrag()
    {
        // Get mouse position
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);

        // Get new position as world position + offset
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // The object is moved before the name checks so the zone tests see this frame's position.
        transform.position = curPosition;

        // Call delegate event
        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }

        // Every drag frame puts Hand_1 back at its start, y 2.635121, with an x per item (-4.22,
        // -1.46, 0.73, 2.65), and issues a new looping 2 s MoveTo toward (-1.438417, -0.3409147).
        if (gameObject.transform.name == "Item_1")
        {
            GameObject.Find("Hand_1").transform.localPosition = new Vector2(-4.216051f, 2.635121f);

            iTween.MoveTo(GameObject.Find("Hand_1"), iTween.Hash("x", -1.438417f, "y", -0.3409147f, "time", 2f, "easetype", iTween.EaseType.easeOutBack, "looptype", iTween.LoopType.loop));

            // Drop zone with open bounds -1.5 < x < 1.5 and -1 < y < 1; Hand_1's target point lies
            // inside it.
            if (gameObject.transform.position.x > -1.5f)
            {
                if (gameObject.transform.position.x < 1.5f)
                {
                    if (gameObject.transform.position.y > -1f)
                    {
                        if (gameObject.transform.position.y < 1f)
                        {
                            // Only x is given, so Hand_1 slides off to x = 8 in 0.1 s while
                            // keeping its y.
                            iTween.MoveTo(GameObject.Find("Hand_1"), iTween.Hash("x", 8f, "time", .1f, "easetype", iTween.EaseType.easeInBack));
                            // Placed scales are 1, 1, 0.6 and 0.7 for Item_1 to Item_4, against
                            // 0.8, 0.7, 0.4 and 0.5 on a release, so a placed item ends larger
                            // than a returned one.
                            iTween.ScaleTo(GameObject.Find("Item_1"), iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", .5f, "easetype", iTween.EaseType.easeOutBack));
                            // The fixed placement is written as a Vector2, so z becomes 0.
                            GameObject.Find("Item_1").transform.position = new Vector2(1f, 1f);
                            // Scene_5 must be active with a SceneFive component, since
                            // GameObject.Find returns null for a missing or inactive object.
                            GameObject.Find("Scene_5").GetComponent<SceneFive>().Item_1_Rotate();
                            // Only this Drag5 is removed, so later frames skip this block. The
                            // release of the current press no longer runs OnMouseUp, so the
                            // cursor is shown again here.
                            Cursor.visible = true;
                            Destroy(GameObject.Find("Item_1").GetComponent<Drag5>());
                        }
                    }
                }
            }
        }
        // Same steps as Item_1, with Hand_1 starting from x = -1.46.
        if (gameObject.transform.name == "Item_2")
        {
            GameObject.Find("Hand_1").transform.localPosition = new Vector2(-1.46f, 2.635121f);

            iTween.MoveTo(GameObject.Find("Hand_1"), iTween.Hash("x", -1.438417f, "y", -0.3409147f, "time", 2f, "easetype", iTween.EaseType.easeOutBack, "looptype", iTween.LoopType.loop));

            if (gameObject.transform.position.x > -1.5f)
            {
                if (gameObject.transform.position.x < 1.5f)
                {
                    if (gameObject.transform.position.y > -1f)
                    {
                        if (gameObject.transform.position.y < 1f)
                        {
                            iTween.MoveTo(GameObject.Find("Hand_1"), iTween.Hash("x", 8f, "time", .1f, "easetype", iTween.EaseType.easeInBack));
                            iTween.ScaleTo(GameObject.Find("Item_2"), iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", .5f, "easetype", iTween.EaseType.easeOutBack));
                            GameObject.Find("Item_2").transform.position = new Vector2(1f, 1f);
                            GameObject.Find("Scene_5").GetComponent<SceneFive>().Item_2_Rotate();
                            Cursor.visible = true;
                            Destroy(GameObject.Find("Item_2").GetComponent<Drag5>());
                        }
                    }
                }
            }
        }

        // Same steps with Hand_1 starting from x = 0.73, but a drop places Item_3 at (2.10, 0.59)
        // with scale 0.6.
        if (gameObject.transform.name == "Item_3")
        {
            GameObject.Find("Hand_1").transform.localPosition = new Vector2(0.73f, 2.635121f);

            iTween.MoveTo(GameObject.Find("Hand_1"), iTween.Hash("x", -1.438417f, "y", -0.3409147f, "time", 2f, "easetype", iTween.EaseType.easeOutBack, "looptype", iTween.LoopType.loop));

            if (gameObject.transform.position.x > -1.5f)
            {
                if (gameObject.transform.position.x < 1.5f)
                {
                    if (gameObject.transform.position.y > -1f)
                    {
                        if (gameObject.transform.position.y < 1f)
                        {
                            iTween.MoveTo(GameObject.Find("Hand_1"), iTween.Hash("x", 8f, "time", .1f, "easetype", iTween.EaseType.easeInBack));
                            iTween.ScaleTo(GameObject.Find("Item_3"), iTween.Hash("scale", new Vector3(0.6f, 0.6f, 1f), "time", .5f, "easetype", iTween.EaseType.easeOutBack));
                            GameObject.Find("Item_3").transform.position = new Vector2(2.102489f, 0.5885434f);
                            GameObject.Find("Scene_5").GetComponent<SceneFive>().Item_3_Rotate();
                            Cursor.visible = true;
                            Destroy(GameObject.Find("Item_3").GetComponent<Drag5>());
                        }
                    }
                }
            }
        }

        // Same steps with Hand_1 starting from x = 2.65, but a drop places Item_4 at (1.48, 1.05)
        // with scale 0.7.
        if (gameObject.transform.name == "Item_4")
        {
            GameObject.Find("Hand_1").transform.localPosition = new Vector2(2.65f, 2.635121f);

            iTween.MoveTo(GameObject.Find("Hand_1"), iTween.Hash("x", -1.438417f, "y", -0.3409147f, "time", 2f, "easetype", iTween.EaseType.easeOutBack, "looptype", iTween.LoopType.loop));

            if (gameObject.transform.position.x > -1.5f)
            {
                if (gameObject.transform.position.x < 1.5f)
                {
                    if (gameObject.transform.position.y > -1f)
                    {
                        if (gameObject.transform.position.y < 1f)
                        {
                            iTween.MoveTo(GameObject.Find("Hand_1"), iTween.Hash("x", 8f, "time", .1f, "easetype", iTween.EaseType.easeInBack));
                            iTween.ScaleTo(GameObject.Find("Item_4"), iTween.Hash("scale", new Vector3(0.7f, 0.7f, 1f), "time", .5f, "easetype", iTween.EaseType.easeOutBack));
                            GameObject.Find("Item_4").transform.position = new Vector2(1.481442f, 1.053494f);
                            GameObject.Find("Scene_5").GetComponent<SceneFive>().Item_4_Rotate();
                            Cursor.visible = true;
                            Destroy(GameObject.Find("Item_4").GetComponent<Drag5>());
                        }
                    }
                }
            }
        }

        // The mixer is scaled to 1 on every drag frame, and a release scales it back to 0.8.
        if (gameObject.transform.name == "Mixer")
        {
            iTween.ScaleTo(GameObject.Find("Mixer"), iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", .5f, "easetype", iTween.EaseType.easeOutBack));
            // Mixer zone with open bounds -1.4 < x < 1.3 and -1.3 < y < -0.5. Each of the four
            // failed tests has its own else with identical steps, so leaving the zone at once
            // shows mixer-1 and stops the sound.
            if (gameObject.transform.position.x > -1.4f)
            {
                if (gameObject.transform.position.x < 1.3f)
                {
                    if (gameObject.transform.position.y > -1.3f)
                    {
                        if (gameObject.transform.position.y < -.5f)
                        {
                            // The mixer-2 sprite is shown only while the mixer is inside the zone.
                            GameObject.Find("Mixer").GetComponent<tk2dSprite>().SetSprite("mixer-2");


                            // Mixing_Layer gains 0.005 alpha per frame while the other three each
                            // lose 0.005, all forced to white RGB. If they start at 0 and 1, after
                            // 200 frames 200 × 0.005 = 1 has moved, leaving Mixing_Layer opaque
                            // and the others at 0. Nothing here resets them, so progress carries
                            // across presses.
                            GameObject.Find("Mixing_Layer").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("Mixing_Layer").GetComponent<tk2dSprite>().color.a + 0.005f);
                            GameObject.Find("Red_Layer").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("Red_Layer").GetComponent<tk2dSprite>().color.a - 0.005f);
                            GameObject.Find("Flour_Layer").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("Flour_Layer").GetComponent<tk2dSprite>().color.a - 0.005f);
                            GameObject.Find("Bread_Crunmb_Layer").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("Bread_Crunmb_Layer").GetComponent<tk2dSprite>().color.a - 0.005f);
                            // The sound is started only when silent, so it isn't restarted each
                            // frame.
                            if (!GameObject.Find("Mixing_S").GetComponent<AudioSource>().isPlaying)
                            {
                                GameObject.Find("Mixing_S").GetComponent<AudioSource>().Play();
                            }
                            if (GameObject.Find("Mixing_Layer").GetComponent<tk2dSprite>().color.a >= 1)
                            {
                                // Removing this Drag5 ends the mixer's drags, so it stays gone and
                                // the flag below is raised once.
                                Cursor.visible = true;
                                // Destroy waits until the end of the frame, so the move, the flag
                                // and the sound stop below still run in this call.
                                Destroy(GameObject.Find("Mixer").GetComponent<Drag5>());
                                // The mixer leaves to x = 8 in 0.1 s, and because the next release
                                // no longer reaches OnMouseUp, it isn't pulled back.
                                iTween.MoveTo(GameObject.Find("Mixer"), iTween.Hash("x", 8f, "time", .1f, "easetype", iTween.EaseType.easeInBack));
                                GameManager.Instance.b_isNext5 = true;
                                if (GameObject.Find("Mixing_S").GetComponent<AudioSource>().isPlaying)
                                {
                                    GameObject.Find("Mixing_S").GetComponent<AudioSource>().Stop();
                                }
                            }

                        }
                        else
                        {
                            // Outside the zone the mixer shows mixer-1 and the sound stops; the
                            // layer alphas keep their current values.
                            GameObject.Find("Mixer").GetComponent<tk2dSprite>().SetSprite("mixer-1");
                            if (GameObject.Find("Mixing_S").GetComponent<AudioSource>().isPlaying)
                            {
                                GameObject.Find("Mixing_S").GetComponent<AudioSource>().Stop();
                            }
                        }
                    }
                    else
                    {
                        GameObject.Find("Mixer").GetComponent<tk2dSprite>().SetSprite("mixer-1");
                        if (GameObject.Find("Mixing_S").GetComponent<AudioSource>().isPlaying)
                        {
                            GameObject.Find("Mixing_S").GetComponent<AudioSource>().Stop();
                        }

                    }

                }
                else
                {
                    GameObject.Find("Mixer").GetComponent<tk2dSprite>().SetSprite("mixer-1");
                    if (GameObject.Find("Mixing_S").GetComponent<AudioSource>().isPlaying)
                    {
                        GameObject.Find("Mixing_S").GetComponent<AudioSource>().Stop();
                    }

                }

            }
            else
            {
                GameObject.Find("Mixer").GetComponent<tk2dSprite>().SetSprite("mixer-1");
                if (GameObject.Find("Mixing_S").GetComponent<AudioSource>().isPlaying)
                {
                    GameObject.Find("Mixing_S").GetComponent<AudioSource>().Stop();
                }


            }

        }

    }

    /// <summary>
    /// Runs on release only while this component is still attached, so a placed item or a finished
    /// mixer skips it.
    /// </summary>
    void OnMouseUp()
    {
        Cursor.visible = true;

        // Call delegate event
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }

        // A released item shrinks back to its resting scale and Hand_1 slides off to x = 8.
        if (gameObject.transform.name == "Item_1")
        {
            iTween.ScaleTo(GameObject.Find("Item_1"), iTween.Hash("scale", new Vector3(0.8f, 0.8f, 1f), "time", .5f, "easetype", iTween.EaseType.easeOutBack));
            iTween.MoveTo(GameObject.Find("Hand_1"), iTween.Hash("x", 8f, "time", .1f, "easetype", iTween.EaseType.easeInBack));
        }
        if (gameObject.transform.name == "Item_2")
        {
            iTween.ScaleTo(GameObject.Find("Item_2"), iTween.Hash("scale", new Vector3(0.7f, 0.7f, 1f), "time", .5f, "easetype", iTween.EaseType.easeOutBack));
            iTween.MoveTo(GameObject.Find("Hand_1"), iTween.Hash("x", 8f, "time", .1f, "easetype", iTween.EaseType.easeInBack));
        }

        if (gameObject.transform.name == "Item_3")
        {
            iTween.ScaleTo(GameObject.Find("Item_3"), iTween.Hash("scale", new Vector3(0.4f, 0.4f, 1f), "time", .5f, "easetype", iTween.EaseType.easeOutBack));
            iTween.MoveTo(GameObject.Find("Hand_1"), iTween.Hash("x", 8f, "time", .1f, "easetype", iTween.EaseType.easeInBack));
        }

        if (gameObject.transform.name == "Item_4")
        {
            iTween.ScaleTo(GameObject.Find("Item_4"), iTween.Hash("scale", new Vector3(0.5f, 0.5f, 1f), "time", .5f, "easetype", iTween.EaseType.easeOutBack));
            iTween.MoveTo(GameObject.Find("Hand_1"), iTween.Hash("x", 8f, "time", .1f, "easetype", iTween.EaseType.easeInBack));
        }

        // A released mixer shows mixer-1, shrinks to 0.8 and stops the sound, while the layer
        // alphas keep their progress.
        if (gameObject.transform.name == "Mixer")
        {
            GameObject.Find("Mixer").GetComponent<tk2dSprite>().SetSprite("mixer-1");
            iTween.ScaleTo(GameObject.Find("Mixer"), iTween.Hash("scale", new Vector3(0.8f, 0.8f, 1f), "time", .5f, "easetype", iTween.EaseType.easeOutBack));
            if (GameObject.Find("Mixing_S").GetComponent<AudioSource>().isPlaying)
            {
                GameObject.Find("Mixing_S").GetComponent<AudioSource>().Stop();
            }
        }

        // Runs for a release that did not end in a drop; a drop removed this Drag5, so the in-bowl
        // placement and the finished mixer's exit stay.
        transform.localPosition = GameManager.Instance.is_Old_Pos;

    }
}
