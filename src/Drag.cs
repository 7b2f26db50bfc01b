/*
 * Mouse-driven dragging for an object with a collider. OnMouseDown records the grab offset and the
 * start position, OnMouseDrag moves the object under the cursor and tests drop zones chosen by
 * object name, and OnMouseUp puts the object back at its start. For Egg1, Egg2 and Egg3, reaching
 * the zone snaps the egg into place, hands it to SceneThree's matching rotate method and removes
 * this component. For Mixer, holding it in its zone fades the yolk sprites and plays a sound; once
 * the yolk layer is opaque, it sets b_isNext4. The start position lives in one GameManager field
 * shared by every Drag, so it holds the start of whichever object was grabbed last.
 */
using UnityEngine;


/// <summary>
/// Simple drag script.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour {

    /// <summary>
    /// Only its z is read, as the depth passed to ScreenToWorldPoint in both OnMouseDown and
    /// OnMouseDrag.
    /// </summary>
    private Vector3 screenPoint;
    /// <summary>
    /// The world-space gap between the object and the cursor at press time. Adding it back while
    /// dragging keeps the object from jumping to the cursor. Example: with the object at (1,0) and
    /// the cursor at (0.5,0), the offset is (0.5,0), so a cursor later at (2,0) places the object
    /// at (2.5,0).
    /// </summary>
    private Vector3 offset;

    /// <summary>
    /// Raised on press, on every drag frame and on release. Each one is checked for null first,
    /// because an event with no subscribers is null.
    /// </summary>
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;


    void OnMouseDown() {
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        // The cursor stays hidden until OnMouseUp or a successful drop shows it again.
        Cursor.visible = false;

        if (ActionDownEvent != null) {
            ActionDownEvent.Invoke();
        }

        // This is read back as localPosition in OnMouseUp, so it is saved in the same local space.
        GameManager.Instance.is_Old_Pos = transform.localPosition;
    }

    void OnMouseDrag() {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;

        transform.position = curPosition;


        if (ActionMoveEvent != null) {
            ActionMoveEvent.Invoke();
        }

        // On each drag frame the egg is made fully opaque, which undoes the alpha 0 that OnMouseUp
        // gives an egg on release.
        if (gameObject.transform.name == "Egg1") {
            GameObject.Find("Egg1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
            // The egg drop zone is -3.47 < x < 0 and -0.82 < y < 0.82 in world space, with open
            // bounds. An egg at (-1.5, 0.3) drops there; one at (0, 0.3) does not.
            if (gameObject.transform.position.x > -3.47f) {
                if (gameObject.transform.position.x < 0.0f) {
                    if (gameObject.transform.position.y > -0.82f) {
                        if (gameObject.transform.position.y < 0.82f) {
                            GameObject.Find("Egg1").transform.localPosition = new Vector2(0f, 0f);
                            // SceneThree then rotates, moves and cracks this egg, and at the end
                            // sets b_isNext1. The second and third eggs follow the same path with
                            // their own methods and flags.
                            GameObject.Find("Scene_3").GetComponent<SceneThree>().Egg1_Rotate();
                            Cursor.visible = true;
                            Destroy(GameObject.Find("Egg1").GetComponent<Drag>());
                        }
                    }
                }
            }
        }
        if (gameObject.transform.name == "Egg2") {
            GameObject.Find("Egg2").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
            if (gameObject.transform.position.x > -3.47f) {
                if (gameObject.transform.position.x < 0.0f) {
                    if (gameObject.transform.position.y > -0.82f) {
                        if (gameObject.transform.position.y < 0.82f) {
                            GameObject.Find("Egg2").transform.localPosition = new Vector2(0f, 0f);
                            GameObject.Find("Scene_3").GetComponent<SceneThree>().Egg2_Rotate();
                            Cursor.visible = true;
                            Destroy(GameObject.Find("Egg2").GetComponent<Drag>());
                        }
                    }
                }
            }
        }
        if (gameObject.transform.name == "Egg3") {
            GameObject.Find("Egg3").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
            if (gameObject.transform.position.x > -3.47f) {
                if (gameObject.transform.position.x < 0.0f) {
                    if (gameObject.transform.position.y > -0.82f) {
                        if (gameObject.transform.position.y < 0.82f) {
                            GameObject.Find("Egg3").transform.localPosition = new Vector2(0f, 0f);
                            GameObject.Find("Scene_3").GetComponent<SceneThree>().Egg3_Rotate();
                            Cursor.visible = true;
                            Destroy(GameObject.Find("Egg3").GetComponent<Drag>());
                        }
                    }
                }
            }
        }
        if (gameObject.transform.name == "Mixer") {
            // The mixer is tweened to full size on each drag frame; OnMouseUp shrinks it back to
            // 0.8.
            iTween.ScaleTo(GameObject.Find("Mixer"), iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
            // The mixer zone, -3.15 < x < 0 and -0.69 < y < 0.67, is a little smaller than the egg
            // zone and not symmetric in y.
            if (gameObject.transform.position.x > -3.15f) {
                if (gameObject.transform.position.x < 0.0f) {
                    if (gameObject.transform.position.y > -0.69f) {
                        if (gameObject.transform.position.y < 0.67f) {
                            GameObject.Find("Mixer").GetComponent<tk2dSprite>().SetSprite("mixer-2");
                            // Each frame in the zone raises Yolk_Layer's alpha by 0.005 and lowers
                            // each yolk's alpha by 0.005. Starting from 0, the layer needs 200
                            // frames in the zone, about 3.3 seconds at 60 fps. Progress is held in
                            // the sprite alphas, so leaving the zone and coming back resumes the
                            // blend instead of restarting it.
                            GameObject.Find("Yolk_Layer").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("Yolk_Layer").GetComponent<tk2dSprite>().color.a + 0.005f);
                            GameObject.Find("Yolk_1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("Yolk_1").GetComponent<tk2dSprite>().color.a - 0.005f);
                            GameObject.Find("Yolk_2").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("Yolk_2").GetComponent<tk2dSprite>().color.a - 0.005f);
                            GameObject.Find("Yolk_3").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("Yolk_3").GetComponent<tk2dSprite>().color.a - 0.005f);
                            if (GameObject.Find("Mixing_S").GetComponent<AudioSource>().isPlaying == false) {
                                GameObject.Find("Mixing_S").GetComponent<AudioSource>().Play();
                            }

                            // Once the blend is complete, the Drag component is removed. OnMouseUp
                            // no longer runs for the drag in progress, so the cursor is shown again
                            // here and the mixer leaves instead of going back.
                            if (GameObject.Find("Yolk_Layer").GetComponent<tk2dSprite>().color.a >= 1f) {
                                Cursor.visible = true;
                                Destroy(GameObject.Find("Mixer").GetComponent<Drag>());
                                iTween.MoveTo(GameObject.Find("Mixer"), iTween.Hash("x", 8f, "time", 0.1f, "easetype", iTween.EaseType.easeInBack));
                                GameManager.Instance.b_isNext4 = true;
                                if (GameObject.Find("Mixing_S").GetComponent<AudioSource>().isPlaying == true) {
                                    GameObject.Find("Mixing_S").GetComponent<AudioSource>().Stop();
                                }
                            }
                            // Returning skips the code below, which puts back the idle sprite and
                            // stops the sound whenever the mixer is outside the zone.
                            return;
                        }
                    }
                }
            }
            GameObject.Find("Mixer").GetComponent<tk2dSprite>().SetSprite("mixer-1");
            if (GameObject.Find("Mixing_S").GetComponent<AudioSource>().isPlaying == true) {
                GameObject.Find("Mixing_S").GetComponent<AudioSource>().Stop();
            }
        }
    }

    void OnMouseUp() {
        Cursor.visible = true;

        if (ActionUpEvent != null) {
            ActionUpEvent.Invoke();
        }

        // An egg released outside the zone is hidden until it is grabbed and dragged again.
        if (gameObject.transform.name == "Egg1") {
            GameObject.Find("Egg1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        }

        if (gameObject.transform.name == "Egg2") {
            GameObject.Find("Egg2").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        }
        if (gameObject.transform.name == "Egg3") {
            GameObject.Find("Egg3").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        }
        if (gameObject.transform.name == "Mixer") {
            GameObject.Find("Mixer").GetComponent<tk2dSprite>().SetSprite("mixer-1");
            // Restores the mixer's idle sprite and resting 0.8 scale after a release that did not
            // finish the blend.
            iTween.ScaleTo(GameObject.Find("Mixer"), iTween.Hash("scale", new Vector3(0.8f, 0.8f, 1f), "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
            if (GameObject.Find("Mixing_S").GetComponent<AudioSource>().isPlaying == true) {
                GameObject.Find("Mixing_S").GetComponent<AudioSource>().Stop();
            }
        }
        // Runs for a release that did not end in a drop; a drop removed this Drag, so the egg or the
        // mixer keeps the place that the drop gave it.
        transform.localPosition = GameManager.Instance.is_Old_Pos;
    }


}
