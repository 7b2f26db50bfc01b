/*
 * Lets the player drag one of four pieces, told apart by the GameObject names F_P1 to F_P4,
 * through a two-step task. Unity's mouse callbacks drive it. OnMouseDown records the grab offset
 * and saves the starting local position in the shared GameManager singleton. OnMouseDrag moves the
 * piece and tests two world-space zones every frame, and OnMouseUp puts the piece back. Holding a
 * piece in the first zone fades in its matching "(1)" sprite until it is opaque, which sets that
 * piece's ready flag. Bringing a ready piece into the second zone snaps it onto Tray_2, sets its
 * next flag and removes this component.
 */
using UnityEngine;
/// <summary>
/// Unity sends OnMouseDown, OnMouseDrag and OnMouseUp only to objects with a collider, and this
/// attribute makes the editor add a BoxCollider along with the component.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Drag1 : MonoBehaviour {
    /// <summary>
    /// Only its z is read, as the depth passed to ScreenToWorldPoint, and nothing in this class
    /// assigns it, so that depth stays 0.
    /// </summary>
    private Vector3 screenPoint;
    /// <summary>
    /// Keeps the grabbed spot under the cursor instead of letting the pivot jump to it: with the
    /// piece at (1, 0.5) and the cursor's world point at (0.8, 0.4), the offset is (0.2, 0.1), so a
    /// cursor later at (0, 0) puts the piece at (0.2, 0.1).
    /// </summary>
    private Vector3 offset;

    /// <summary>
    /// Raised on press, on every drag frame and on release; each is invoked only when it has a
    /// subscriber, so having none is fine.
    /// </summary>
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

    void OnMouseDown()
    {

        // Calculate object offset
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

        // The cursor stays hidden for the whole drag until OnMouseUp or a drop shows it again.
        Cursor.visible = false;

        // Call delegate event
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }

        // This is saved after ActionDownEvent runs, so a subscriber that moves the piece changes
        // where a release returns it. Drag5 writes the same single field, so it holds only the
        // last pressed object's position.
        GameManager.Instance.is_Old_Pos = transform.localPosition;
    }

    /// <summary>
    /// Unity calls this every frame while the button is held after a press on this collider, even
    /// when the cursor leaves it, so every fade step below is per frame and depends on frame rate.
    /// </summary>
    void OnMouseDrag()
    {
        // Get mouse position
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);

        // Get new position as world position + offset
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // The piece is moved first so the zone tests below use this frame's position.
        transform.position = curPosition;

        // Call delegate event
        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }

        // First zone, with open bounds -1.91 < x < 1.91 and 0 < y < 1.37; a piece exactly on an
        // edge counts as outside. Of the four name branches inside, only the one matching this
        // object runs.
        if (gameObject.transform.position.x > -1.91f)
        {
            if (gameObject.transform.position.x < 1.91f)
            {
                if (gameObject.transform.position.y > -0f)
                {
                    if (gameObject.transform.position.y < 1.37f)
                    {
                        if (gameObject.transform.name == "F_P1")
                        {
                            // Each frame adds 0.005 to the alpha and forces RGB to white. From
                            // alpha 0 it takes 200 drag frames to reach 1, about 3.3 s at 60 fps.
                            // The alpha is not reset in this class, so progress carries over
                            // between separate presses.
                            GameObject.Find("F_P1 (1)").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("F_P1 (1)").GetComponent<tk2dSprite>().color.a + 0.005f);
                            // The sound starts only when silent, so it isn't restarted each frame,
                            // and leaving the zone doesn't stop it; only a release or a drop calls
                            // Stop.
                            if (!GameObject.Find("Mixing_S").GetComponent<AudioSource>().isPlaying)
                            {
                                GameObject.Find("Mixing_S").GetComponent<AudioSource>().Play();
                            }
                            // Once the alpha reaches 1, this stays true on every later frame in
                            // the zone, so the log and the flag write repeat.
                            if (GameObject.Find("F_P1 (1)").GetComponent<tk2dSprite>().color.a >= 1)
                            {
                                Debug.Log("F_P1 Ready");
                                // Checking isPlaying stops TaskParticle and Icon_Clik from
                                // restarting every frame; they fire again only after the particle
                                // system has stopped.
                                if (!GameObject.Find("TaskParticle").GetComponent<ParticleSystem>().isPlaying)
                                {
                                    GameObject.Find("TaskParticle").GetComponent<ParticleSystem>().Play();
                                    GameObject.Find("Icon_Clik").GetComponent<AudioSource>().Play();

                                }
                                // The ready flag stays set until a drop clears it, so the piece
                                // can be carried to the tray on a later press.
                                GameManager.Instance.b_isF_P_1 = true;
                            }
                        }

                        // Same steps as F_P1, using F_P2's own sprite and flag.
                        if (gameObject.transform.name == "F_P2")
                        {
                            GameObject.Find("F_P2 (1)").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("F_P2 (1)").GetComponent<tk2dSprite>().color.a + 0.005f);
                            if (!GameObject.Find("Mixing_S").GetComponent<AudioSource>().isPlaying)
                            {
                                GameObject.Find("Mixing_S").GetComponent<AudioSource>().Play();
                            }
                            if (GameObject.Find("F_P2 (1)").GetComponent<tk2dSprite>().color.a >= 1)
                            {
                                Debug.Log("F_P2 Ready");
                                if (!GameObject.Find("TaskParticle").GetComponent<ParticleSystem>().isPlaying)
                                {
                                    GameObject.Find("TaskParticle").GetComponent<ParticleSystem>().Play();
                                    GameObject.Find("Icon_Clik").GetComponent<AudioSource>().Play();

                                }
                                GameManager.Instance.b_isF_P_2 = true;

                            }
                        }
                        if (gameObject.transform.name == "F_P3")
                        {
                            GameObject.Find("F_P3 (1)").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("F_P3 (1)").GetComponent<tk2dSprite>().color.a + 0.005f);
                            if (!GameObject.Find("Mixing_S").GetComponent<AudioSource>().isPlaying)
                            {
                                GameObject.Find("Mixing_S").GetComponent<AudioSource>().Play();
                            }
                            if (GameObject.Find("F_P3 (1)").GetComponent<tk2dSprite>().color.a >= 1)
                            {
                                Debug.Log("F_P3 Ready");
                                if (!GameObject.Find("TaskParticle").GetComponent<ParticleSystem>().isPlaying)
                                {
                                    GameObject.Find("TaskParticle").GetComponent<ParticleSystem>().Play();
                                    GameObject.Find("Icon_Clik").GetComponent<AudioSource>().Play();

                                }
                                GameManager.Instance.b_isF_P_3 = true;
                            }
                        }
                        if (gameObject.transform.name == "F_P4")
                        {
                            GameObject.Find("F_P4 (1)").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("F_P4 (1)").GetComponent<tk2dSprite>().color.a + 0.005f);
                            if (!GameObject.Find("Mixing_S").GetComponent<AudioSource>().isPlaying)
                            {
                                GameObject.Find("Mixing_S").GetComponent<AudioSource>().Play();
                            }
                            if (GameObject.Find("F_P4 (1)").GetComponent<tk2dSprite>().color.a >= 1)
                            {
                                Debug.Log("F_P4 Ready");
                                if (!GameObject.Find("TaskParticle").GetComponent<ParticleSystem>().isPlaying)
                                {
                                    GameObject.Find("TaskParticle").GetComponent<ParticleSystem>().Play();
                                    GameObject.Find("Icon_Clik").GetComponent<AudioSource>().Play();

                                }
                                GameManager.Instance.b_isF_P_4 = true;
                            }
                        }
                    }
                }
            }
        }

        // Second zone, with open bounds 0.94 < x < 4.28 and -1.91 < y < -0.69. It can't overlap
        // the first zone, which needs y > 0, so a frame reaches at most one of them. Without the
        // ready flag nothing happens here, and the release returns the piece.
        if (gameObject.transform.name == "F_P1")
        {
            if (gameObject.transform.position.x > 0.94f)
            {
                if (gameObject.transform.position.x < 4.28f)
                {
                    if (gameObject.transform.position.y > -1.91f)
                    {
                        if (gameObject.transform.position.y < -0.69f)
                        {
                            if (GameManager.Instance.b_isF_P_1)
                            {
                                // Each piece has its own slot, here (2.03, -1.01). The Vector2
                                // converts with z = 0, and the slots are F_P2 (1.97, -1.59), F_P3
                                // (3.12, -1.59) and F_P4 (3.18, -1.01).
                                GameObject.Find("F_P1").transform.position = new Vector2(2.03f, -1.012712f);
                                // Assigning parent keeps the world position just set, so the snap
                                // holds and the piece then moves with Tray_2.
                                GameObject.Find("F_P1").transform.parent = GameObject.Find("Tray_2").transform;
                                GameManager.Instance.b_isNext1 = true;
                                // The ready flag is cleared once the next flag is raised.
                                GameManager.Instance.b_isF_P_1 = false;
                                if (GameObject.Find("Mixing_S").GetComponent<AudioSource>().isPlaying)
                                {
                                    GameObject.Find("Mixing_S").GetComponent<AudioSource>().Stop();
                                }
                                // Removing this component ends further drag handling, and the
                                // OnMouseUp for the current press no longer runs, so the cursor
                                // is shown again here.
                                Cursor.visible = true;
                                // Destroy takes effect at the end of the frame, so the rest of
                                // this call still runs; the later name checks fail for this object
                                // and do nothing.
                                Destroy(GameObject.Find("F_P1").GetComponent<Drag1>());
                            }
                        }
                    }
                }
            }
        }
        // Same rules as F_P1 with F_P2's slot and flags.
        if (gameObject.transform.name == "F_P2")
        {
            if (gameObject.transform.position.x > 0.94f)
            {
                if (gameObject.transform.position.x < 4.28f)
                {
                    if (gameObject.transform.position.y > -1.91f)
                    {
                        if (gameObject.transform.position.y < -0.69f)
                        {
                            if (GameManager.Instance.b_isF_P_2)
                            {
                                GameObject.Find("F_P2").transform.position = new Vector2(1.966159f, -1.587288f);
                                GameObject.Find("F_P2").transform.parent = GameObject.Find("Tray_2").transform;
                                GameManager.Instance.b_isNext2 = true;
                                GameManager.Instance.b_isF_P_2 = false;
                                if (GameObject.Find("Mixing_S").GetComponent<AudioSource>().isPlaying)
                                {
                                    GameObject.Find("Mixing_S").GetComponent<AudioSource>().Stop();
                                }
                                Cursor.visible = true;
                                Destroy(GameObject.Find("F_P2").GetComponent<Drag1>());
                            }
                        }
                    }
                }
            }
        }
        // Same rules with F_P3's slot and flags.
        if (gameObject.transform.name == "F_P3")
        {
            if (gameObject.transform.position.x > 0.94f)
            {
                if (gameObject.transform.position.x < 4.28f)
                {
                    if (gameObject.transform.position.y > -1.91f)
                    {
                        if (gameObject.transform.position.y < -0.69f)
                        {
                            if (GameManager.Instance.b_isF_P_3)
                            {
                                GameObject.Find("F_P3").transform.position = new Vector2(3.12f, -1.587288f);
                                GameObject.Find("F_P3").transform.parent = GameObject.Find("Tray_2").transform;
                                GameManager.Instance.b_isNext3 = true;
                                if (GameObject.Find("Mixing_S").GetComponent<AudioSource>().isPlaying)
                                {
                                    GameObject.Find("Mixing_S").GetComponent<AudioSource>().Stop();
                                }
                                // This flag is cleared after the sound stops rather than before,
                                // and nothing in between reads it.
                                GameManager.Instance.b_isF_P_3 = false;
                                Cursor.visible = true;
                                Destroy(GameObject.Find("F_P3").GetComponent<Drag1>());
                            }
                        }
                    }
                }
            }
        }
        // Same rules with F_P4's slot and flags.
        if (gameObject.transform.name == "F_P4")
        {
            if (gameObject.transform.position.x > 0.94f)
            {
                if (gameObject.transform.position.x < 4.28f)
                {
                    if (gameObject.transform.position.y > -1.91f)
                    {
                        if (gameObject.transform.position.y < -0.69f)
                        {
                            if (GameManager.Instance.b_isF_P_4)
                            {
                                GameObject.Find("F_P4").transform.position = new Vector2(3.18f, -1.012712f);
                                GameObject.Find("F_P4").transform.parent = GameObject.Find("Tray_2").transform;
                                GameManager.Instance.b_isNext4 = true;
                                if (GameObject.Find("Mixing_S").GetComponent<AudioSource>().isPlaying)
                                {
                                    GameObject.Find("Mixing_S").GetComponent<AudioSource>().Stop();
                                }
                                GameManager.Instance.b_isF_P_4 = false;
                                Cursor.visible = true;
                                Destroy(GameObject.Find("F_P4").GetComponent<Drag1>());
                            }
                        }
                    }
                }
            }
        }



    }

    /// <summary>
    /// Runs on the release of a press that started on this collider, so it is skipped after a drop
    /// has removed the component.
    /// </summary>
    void OnMouseUp()
    {
        Cursor.visible = true;

        // Call delegate event
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }


        // The mixing sound, which may still be playing after the piece left the first zone, ends
        // with the release.
        if (GameObject.Find("Mixing_S").GetComponent<AudioSource>().isPlaying)
        {
            GameObject.Find("Mixing_S").GetComponent<AudioSource>().Stop();
        }

        // This is a local position, written back as it was saved in OnMouseDown.
        transform.localPosition = GameManager.Instance.is_Old_Pos;

    }
}
