/*
 * Builds a scene by creating its objects, each of which joins SceneManager.objects as it is
 * constructed, and wiring the scripts' fields to them. It then sends Start to the scripts on
 * active objects. Program.Open registers Build as the scene builder, and LoadScene clears the
 * object list before calling it, so each build starts empty and Start reaches only the new scene.
 * Make, Label, Drawn and RepairButton each create one named object with one kind of component.
 * Creation order is the order in which Screen prints objects and Send visits scripts.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scenes in code, as the engine builds them from the scene files, with the scripts'
/// inspector fields wired to objects named after the fields. 0 is the main menu, 1 the village.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// An index other than 0 or 1 builds nothing. Start is still sent, but the list is empty, so no
    /// script receives it.
    /// </summary>
    public static void Build(int buildIndex)
    {
        if (buildIndex == 0)
        {
            MenuScripts menu = new GameObject("Menu").AddComponent<MenuScripts>();
            menu.startGame = Make<Button>("startGame", true);
            menu.quitGame = Make<Button>("quitGame", true);
        }
        else if (buildIndex == 1)
        {
            Village();
        }
        // Start runs on each script before the first frame.
        Program.Send("Start", new object[0], BindingFlags.Public | BindingFlags.NonPublic, false);
    }

    static void Village()
    {
        // All three scripts share one object. A typed command goes through Send with once set, so
        // it reaches only the first script in this order that declares a public method of that
        // name with that many int parameters.
        GameObject manager = new GameObject("ScriptManager");
        ResourceCollection res = manager.AddComponent<ResourceCollection>();
        ResourceScreenChange screen = manager.AddComponent<ResourceScreenChange>();
        BuildingRepair repair = manager.AddComponent<BuildingRepair>();

        res.treeBtn = Make<Button>("treeBtn", true);
        res.rockBtn = Make<Button>("rockBtn", true);
        res.metalBtn = Make<Button>("metalBtn", true);
        res.treeText = Label("treeText", "0", true);
        res.rockText = Label("rockText", "0", true);
        res.metalText = Label("metalText", "0", true);

        // The backgrounds are bare Sprite instances, not scene objects. A screen change assigns
        // one to the background renderer, and the tests compare them by reference.
        screen.basebackground = new Sprite("basebackground");
        screen.treeBackground = new Sprite("treeBackground");
        screen.rockBackground = new Sprite("rockBackground");
        screen.metalBackground = new Sprite("metalBackground");
        screen.background = Drawn("background", screen.basebackground);
        screen.baseCanvas = Make<Canvas>("baseCanvas", true);
        // The gathering canvases and their timer labels start inactive. Screen omits them and
        // GameObject.Find cannot reach them until they are activated.
        screen.treeCanvas = Make<Canvas>("treeCanvas", false);
        screen.rockCanvas = Make<Canvas>("rockCanvas", false);
        screen.metalCanvas = Make<Canvas>("metalCanvas", false);
        screen.timerText1 = Label("timerText1", "10", false);
        screen.timerText2 = Label("timerText2", "10", false);
        screen.timerText3 = Label("timerText3", "10", false);
        // The buildings that the gathering screens hide are the ones whose sprite a repair swaps.
        screen.building1 = repair.building1Sprite = Drawn("building1", new Sprite("broken"));
        screen.building2 = repair.building2Sprite = Drawn("building2", new Sprite("broken"));
        screen.building3 = repair.building3Sprite = Drawn("building3", new Sprite("broken"));
        screen.character = new GameObject("character");

        repair.building1fixed = new Sprite("building1fixed");
        repair.building2fixed = new Sprite("building2fixed");
        repair.building3fixed = new Sprite("building3fixed");
        repair.panel1 = new GameObject("panel1");
        repair.panel2 = new GameObject("panel2");
        repair.panel3 = new GameObject("panel3");
        repair.panel1.SetActive(false);
        repair.panel2.SetActive(false);
        repair.panel3.SetActive(false);
        repair.paneltree1 = Label("paneltree1", "0/10", true);
        repair.panelrock1 = Label("panelrock1", "0/10", true);
        repair.panelmetal1 = Label("panelmetal1", "0/10", true);
        repair.paneltree2 = Label("paneltree2", "0/10", true);
        repair.panelrock2 = Label("panelrock2", "0/10", true);
        repair.panelmetal2 = Label("panelmetal2", "0/10", true);
        repair.paneltree3 = Label("paneltree3", "0/10", true);
        repair.panelrock3 = Label("panelrock3", "0/10", true);
        repair.panelmetal3 = Label("panelmetal3", "0/10", true);
        // These buttons reuse the names building1 to building3, which the sprite objects above
        // already have. GameObject.Find returns the earlier object, the sprite, while the enter
        // and exit commands skip objects without an EventTrigger.
        repair.building1 = RepairButton("building1", repair.showPanel1, repair.hidePanel1);
        repair.building2 = RepairButton("building2", repair.showPanel2, repair.hidePanel2);
        repair.building3 = RepairButton("building3", repair.showPanel3, repair.hidePanel3);
        // No code repairs building 4, so its button never answers the pointer.
        repair.building4 = RepairButton("building4", null, null);
        repair.building4.interactable = false;
    }

    static T Make<T>(string name, bool active) where T : Component, new()
    {
        GameObject go = new GameObject(name);
        go.SetActive(active);
        // The object joins the scene list in its constructor, before SetActive. An inactive object
        // stays in the list, but Send, Screen and Find pass over it.
        return go.AddComponent<T>();
    }

    static Text Label(string name, string text, bool active)
    {
        Text label = Make<Text>(name, active);
        label.text = text;
        return label;
    }

    static GameObject Drawn(string name, Sprite sprite)
    {
        SpriteRenderer renderer = Make<SpriteRenderer>(name, true);
        renderer.sprite = sprite;
        // Returns the object rather than the renderer because the fields it fills hold
        // GameObjects; callers reach the sprite through GetComponent<SpriteRenderer>.
        return renderer.gameObject;
    }

    /// <summary>
    /// A repair button that shows its building's panel while the pointer is over it.
    /// </summary>
    static Button RepairButton(string name, System.Action enter, System.Action exit)
    {
        Button button = Make<Button>(name, true);
        EventTriggerOverride trigger = button.gameObject.AddComponent<EventTriggerOverride>();
        // Null actions are allowed, because EventTrigger invokes each action only when it is not
        // null. Method groups such as repair.showPanel1 stay bound to that repair instance.
        trigger.pointerEnter = enter;
        trigger.pointerExit = exit;
        return button;
    }
}
