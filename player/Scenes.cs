/*
 * Gives the engine its scene list and builder: Game.Run hands over BuildSettings and Build, and
 * Engine.Load calls Build with the scene's name after removing every object not kept. Build makes,
 * per scene, the objects that carry scripts, the buttons with their target, message and argument,
 * and the starting place, scale and alpha the scripts expect. Every helper goes through Obj, which
 * reuses a live object of that name, such as one kept across loads, before making a new one, so
 * naming an object twice sets up a single object.
 */
using UnityEngine;

/// <summary>
/// The build settings and what each scene file holds: the objects that carry the game's scripts,
/// the buttons with their targets, and the objects whose place, size or alpha the scripts rely on.
/// Every other object a script looks up is made by GameObject.Find on its first lookup.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Order is the build index: MainMenu is 0 and Example_1_Basic Book is 2, so Scene2 is index 3
    /// and Scene10 is index 11.
    /// </summary>
    public static readonly string[] BuildSettings =
    {
        "MainMenu", "Scene1", "Example_1_Basic Book", "Scene2", "Scene3", "Scene4", "Scene5", "Scene6",
        "Scene7", "Scene8", "Scene9", "Scene10",
    };

    /// <summary>Buttons that the scripts bring into view when their moment comes.</summary>
    const float OutOfView = 8f;

    /// <summary>
    /// A name that has no case here builds nothing.
    /// </summary>
    public static void Build(string scene)
    {
        switch (scene)
        {
            case "MainMenu":
                Obj("MainMenu").AddComponent<MainMenu>();
                // At x -10 the dialog and its buttons, at local x -1 and 1, lie outside the press
                // area of x ±5.7 by y ±3.2 that Engine.Step checks, so they cannot be pressed
                // where they start.
                GameObject dialog = Obj("ExitDialog", -10f, 0f);
                dialog.AddComponent<ExitDialog>();
                Button("Yes_Btn", -1f, 0f, "ExitDialog", "YesBtn", null, dialog);
                Button("No_Btn", 1f, 0f, "ExitDialog", "NoBtn", null, dialog);
                Obj("Bg_Sound").AddComponent<BgSoundScript>();
                Obj("Click_Particale").AddComponent<Click_Particle_Script>();
                // Play and More send the same message and are told apart by the argument, 1 or 2.
                Button("Play_Btn", 0f, -OutOfView, "MainMenu", "OnClickBtn", 1);
                Button("More_Btn", 4.5f, -2.5f, "MainMenu", "OnClickBtn", 2);
                Button("Policy_Btn", -4.5f, -2.5f, "MainMenu", "Policy");
                // Snow_1 to Snow_11 sit at x -5 to 5 and are given no target and an empty message.
                for (int i = 1; i < 12; i++) Button("Snow_" + i, i - 6f, 2.8f, null, "");
                string[] dishes = { "Dish_1", "Dish_2", "Dish_3", "Drink", "Ketchup" };
                string[] paths = { "Dish_P_1", "Dish_P_2", "Dish_P_3", "Drink_P", "Ketchup_P" };
                for (int i = 0; i < 5; i++)
                {
                    // x runs -4, -2, 0, 2, 4: each dish starts below the view, and its path rises
                    // from y -2.5 to -1.5 at the same x.
                    float x = 2f * i - 4f;
                    Obj(dishes[i], x, -OutOfView);
                    Path(paths[i], new Vector3(x, -2.5f, 0f), new Vector3(x, -1.5f, 0f));
                }
                break;
            case "Scene1":
                Obj("Scene_1").AddComponent<SceneOne>();
                for (int i = 1; i < 7; i++) Scale("Top_" + i, 0f);
                break;
            case "Example_1_Basic Book":
                Obj("Book").AddComponent<OnPageFliped>();
                Button("Right_Btn", 4f, 0f, "Book", "RightBtnItem");
                Button("Left_Btn", -4f, 0f, "Book", "LeftBtnItem");
                break;
            case "Scene2":
                Obj("Scene_2").AddComponent<SceneTwo>();
                // Step_1 to Step_3 start disabled, each carrying its own number as argument.
                for (int i = 1; i < 4; i++) Button("Step_" + i, 0f, 0f, "Scene_2", "OnFliped_Fun", i).enabled = false;
                Alpha("Egg", 0.5f);
                Alpha("Mix", 0.5f);
                Alpha("Fry", 0.5f);
                break;
            case "Scene3":
                Obj("Scene_3").AddComponent<SceneThree>();
                for (int i = 1; i < 4; i++)
                {
                    Obj("Egg" + i, 3f + 0.4f * (i - 1), -0.7f).AddComponent<Drag>();
                    // This second Obj call gives no position and no parent, so the place set on
                    // the line above is kept.
                    Obj("Egg" + i).transform.localEulerAngles = new Vector3(0f, 0f, 30f);
                    Scale("Egg" + i + "_Y", 0f);
                }
                // At x 8 the mixer starts outside the press area.
                Obj("Mixer", 8f, 0f).AddComponent<Drag>();
                Alpha("Yolk_Layer", 0f);
                Button("Next_Btn", 0f, OutOfView, "Scene_3", "Next_Btn_Fun");
                break;
            case "Scene4":
                Obj("Scene_4").AddComponent<SceneFour>();
                Pieces("Scene_4");
                break;
            case "Scene5":
                Obj("Scene_5").AddComponent<SceneFive>();
                float[] itemX = { -4.2f, -1.46f, 0.73f, 2.65f };
                for (int i = 0; i < 4; i++) Obj("Item_" + (i + 1), itemX[i], 2f).AddComponent<Drag5>();
                Obj("Mixer", 8f, 0f).AddComponent<Drag5>();
                Alpha("Mixing_Layer", 0f);
                Scale("Red_Layer", 0f);
                Scale("Flour_Layer", 0f);
                Scale("Bread_Crunmb_Layer", 0f);
                Button("Next_Btn", 0f, OutOfView, "Scene_5", "Next_Btn_Fun");
                break;
            case "Scene6":
                Obj("Scene_6").AddComponent<SceneSix>();
                Pieces("Scene_6");
                break;
            case "Scene7":
                Obj("Scene_7").AddComponent<SceneSeven>();
                // The tray starts at x -8, out of view; the four pieces sit on it at local x -0.4
                // or 0.4 and y 0.2 or -0.2, F_P1 top left and F_P4 bottom right, and their paths
                // stand at x 1.1, 1.4, 1.7 and 2.0.
                GameObject tray = Obj("Tray_1", -8f, -1.31f);
                for (int i = 1; i < 5; i++)
                {
                    Obj("F_P" + i, (i % 2 == 1 ? -0.4f : 0.4f), (i < 3 ? 0.2f : -0.2f), tray);
                    Path("F_P" + i + "_Path", new Vector3(0.8f + 0.3f * i, 1f, 0f), new Vector3(0.8f + 0.3f * i, -0.1f, 0f));
                }
                Obj("Laddle", -8f, 0.45f);
                foreach (string fried in new[] { "R_F_1", "R_F_2", "R_F_3", "R_F_4 (0)", "R_F_4 (1)", "R_F_4 (2)", "R_F_4 (3)", "R_F_5" })
                {
                    Alpha(fried, 0f);
                }
                Button("Next_Btn", 0f, OutOfView, "Scene_7", "Next_Btn_Fun");
                Button("Retry_Btn", 0f, OutOfView, "Scene_7", "Retry_Btn_Fun");
                break;
            case "Scene8":
                Obj("Scene_8").AddComponent<SceneEight>();
                Obj("Charcol", -4.22f, -1.12f);
                GameObject picker = Obj("Picker", -2f, OutOfView);
                picker.AddComponent<Drag8>();
                // The collider child sits at the picker's origin, so it moves with the picker, and
                // with its BoxCollider it is the picker's part in the engine's overlap tests
                // against the pieces.
                GameObject pickerCollider = Obj("P_Collider_Obj", 0f, 0f, picker);
                pickerCollider.AddComponent<OnCollisionScript>();
                pickerCollider.AddComponent<BoxCollider>();
                GameObject table = Obj("Table (1)", -8f, -1.17f);
                for (int i = 1; i < 5; i++)
                {
                    // Pieces sit at local x -1.8, -0.6, 0.6 and 1.8 on the table; each coated twin
                    // is a child at the piece's origin and starts unseen.
                    GameObject piece = Obj("F_P" + i, 1.2f * i - 3f, 0f, table);
                    piece.AddComponent<BoxCollider>();
                    Obj("F_P" + i + " (1)", 0f, 0f, piece);
                    Alpha("F_P" + i + " (1)", 0f);
                }
                Alpha("Charcol_Fired", 0f);
                Alpha("Gril (1)", 0f);
                // This Next button targets P_Collider_Obj, not Scene_8.
                Button("Next_Btn", 0f, OutOfView, "P_Collider_Obj", "Next_Btn_Fun");
                break;
            case "Scene9":
                Obj("Scene_9").AddComponent<SceneNin>();
                GameObject canvas = Obj("Canvas");
                // Children of the canvas are placed in units scaled by 0.01, since the engine
                // multiplies local positions by the parent's scale.
                canvas.transform.localScale = new Vector3(0.01f, 0.01f, 1f);
                Obj("Container", 0f, 0f, canvas);
                for (int i = 1; i < 5; i++) Button("Kechup_" + i, 0f, 0f, "Scene_9", "Ketchup_Fun", i, canvas);
                for (int i = 1; i < 4; i++) Button("Drink_" + i, 0f, 0f, "Scene_9", "Drink_Fun", i, canvas);
                Button("Next_Btn", 0f, OutOfView, "Scene_9", "Next_Btn_Fun");
                Button("Home_Btn", -2f, OutOfView, "Scene_9", "OnClickBtn", 1);
                Button("RePlay_Btn", 0f, OutOfView, "Scene_9", "OnClickBtn", 2);
                Button("Rate_Btn", 2f, OutOfView, "Scene_9", "OnClickBtn", 3);
                // Engine.Step presses only objects that hold a Collider, so this lets a press on
                // Bg reach its scripts.
                Obj("Bg").AddComponent<BoxCollider>();
                break;
            case "Scene10":
                Obj("Scene_10").AddComponent<SceneTen>();
                break;
        }
    }

    /// <summary>The egg dip and the crumb coat: the coated twins of the four pieces start unseen.</summary>
    static void Pieces(string scene)
    {
        // Shared by Scene4 and Scene6.
        for (int i = 1; i < 5; i++) Alpha("F_P" + i + " (1)", 0f);
        Button("Next_Btn", 0f, OutOfView, scene, "Next_Btn_Fun");
    }

    /// <summary>The scene's object of that name, made if it is not there yet, at a local position.</summary>
    static GameObject Obj(string name, float x = 0f, float y = 0f, GameObject parent = null)
    {
        // Reusing an existing object keeps a kept object, or one named by several helpers, from
        // being doubled.
        GameObject go = Engine.Lookup(name) ?? new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        // The position is set only when one is given or a parent is, so Obj(name) alone never
        // moves an object, while parenting sets the local position even at (0, 0).
        if (x != 0f || y != 0f || parent != null) go.transform.localPosition = new Vector3(x, y, 0f);
        return go;
    }

    static tk2dButton Button(string name, float x, float y, string target, string message, object argument = null, GameObject parent = null)
    {
        GameObject go = Obj(name, x, y, parent);
        go.AddComponent<BoxCollider>();
        tk2dButton button = go.GetComponent<tk2dButton>();
        // A null target leaves the button without a target object; any other name is found or made
        // through Obj.
        button.targetObject = target == null ? null : Obj(target);
        button.messageName = message;
        button.messageArgument = argument;
        return button;
    }

    static void Alpha(string name, float alpha)
    {
        // The colour is reset to white, and only the alpha is chosen.
        Obj(name).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, alpha);
    }

    static void Scale(string name, float scale)
    {
        Obj(name).transform.localScale = new Vector3(scale, scale, 1f);
    }

    static void Path(string name, params Vector3[] nodes)
    {
        iTweenPath path = Obj(name).AddComponent<iTweenPath>();
        path.pathName = name;
        path.nodes = nodes;
    }
}
