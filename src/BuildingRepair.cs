/*
 * Tracks the tree, rock and metal put toward repairing buildings, taking the materials from the
 * ResourceCollection on the ScriptManager object and marking a building done once its totals reach
 * 10. Start looks up that ResourceCollection, so it must have run before any repair button is
 * pressed. Each repairedN method pays in 10 of each material that ResourceCollection holds and
 * refreshes its counters. When a building is finished, that method swaps in the fixed sprite and
 * disables the repair button. The showPanelN methods activate a panel and write each total against
 * the target of 10, and hidePanelN deactivate it. buildingRepair adds any amounts but only sets
 * the done flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildingRepair : MonoBehaviour{
    public Button building1;
    public Button building2;
    public Button building3;
    public Button building4;
    /// <summary>
    /// Once true, both buildingRepair and that building's repairedN method ignore further calls for
    /// it.
    /// </summary>
    public bool building1Done = false;
    public bool building2Done = false;
    public bool building3Done = false;
    public bool building4Done = false;

    public GameObject panel1;
    public GameObject panel2;
    public GameObject panel3;
    public GameObject go;
    public GameObject building1Sprite;
    public GameObject building2Sprite;
    public GameObject building3Sprite;
    public Sprite building1fixed;
    public Sprite building2fixed;
    public Sprite building3fixed;
    ResourceCollection resCol;

    public Text paneltree1;
    public Text panelrock1;
    public Text panelmetal1;
    public Text paneltree2;
    public Text panelrock2;
    public Text panelmetal2;
    public Text paneltree3;
    public Text panelrock3;
    public Text panelmetal3;

    /// <summary>
    /// Amounts put in per building and material, where 10 of each completes a building. The group
    /// for building 4 is used only by buildingRepair.
    /// </summary>
    public int buildingTree1 = 0;
    public int buildingRock1 = 0;
    public int buildingMetal1 = 0;

    public int buildingTree2 = 0;
    public int buildingRock2 = 0;
    public int buildingMetal2 = 0;

    public int buildingTree3 = 0;
    public int buildingRock3 = 0;
    public int buildingMetal3 = 0;


    public int buildingTree4 = 0;
    public int buildingRock4 = 0;
    public int buildingMetal4 = 0;

    void Start(){
        // resCol is read by every repairedN method, so an object named ScriptManager with a
        // ResourceCollection must exist when Start runs.
        go = GameObject.Find("ScriptManager");
        resCol = go.GetComponent<ResourceCollection>();
    }

    public void showPanel1(){
        panel1.SetActive(true);
        // Shows each total as put in over the target, e.g. 0/10 before any payment and 10/10 after
        // one full payment.
        paneltree1.text = buildingTree1 + "/10";
        panelrock1.text = buildingRock1 + "/10";
        panelmetal1.text = buildingMetal1 + "/10";
    }
    public void showPanel2()
    {
        panel2.SetActive(true);
        paneltree2.text = buildingTree2 + "/10";
        panelrock2.text = buildingRock2 + "/10";
        panelmetal2.text = buildingMetal2 + "/10";
    }
    public void showPanel3()
    {
        panel3.SetActive(true);
        paneltree3.text = buildingTree3 + "/10";
        panelrock3.text = buildingRock3 + "/10";
        panelmetal3.text = buildingMetal3 + "/10";
    }
    public void hidePanel1(){
        panel1.SetActive(false);
    }
    public void hidePanel2()
    {
        panel2.SetActive(false);
    }
    public void hidePanel3()
    {
        panel3.SetActive(false);
    }

    /// <summary>
    /// Adds the given amounts to building 1 to 4. Any other number, or a building already done,
    /// changes nothing. Completion needs each total to equal 10 exactly: with tree at 4, adding 6
    /// gives 10 and passes, while adding 7 gives 11 and fails until later amounts bring it back to
    /// 10. Only the done flag is set here, and the sprite, button and resource counters are left as
    /// they are.
    /// </summary>
    public void buildingRepair(int building, int tree, int rock, int metal){
        if (building == 1 && !building1Done){
            buildingTree1 += tree;
            buildingRock1 += rock;
            buildingMetal1 += metal;
            if (buildingTree1 == 10 && buildingRock1 == 10 && buildingMetal1 == 10){
                building1Done = true;
            }
        }
        if (building == 2 && !building2Done)
        {
            buildingTree2 += tree;
            buildingRock2 += rock;
            buildingMetal2 += metal;
            if (buildingTree2 == 10 && buildingRock2 == 10 && buildingMetal2 == 10)
            {
                building2Done = true;
            }
        }
        if (building == 3 && !building3Done)
        {
            buildingTree3 += tree;
            buildingRock3 += rock;
            buildingMetal3 += metal;
            if (buildingTree3 == 10 && buildingRock3 == 10 && buildingMetal3 == 10)
            {
                building3Done = true;
            }
        }
        if (building == 4 && !building4Done)
        {
            buildingTree4 += tree;
            buildingRock4 += rock;
            buildingMetal4 += metal;
            if (buildingTree4 == 10 && buildingRock4 == 10 && buildingMetal4 == 10)
            {
                building4Done = true; 
            }
        }
    }

    /// <summary>
    /// Each material is paid in at most once while its total is below 10, taking 10 from stock only
    /// when at least 10 are on hand. Materials are checked separately, so a partial payment stays.
    /// Example: with tree 25, rock 8 and metal 12, tree goes to 10 (stock 15), metal goes to 10
    /// (stock 2) and rock is skipped. The building stays unfinished until a later call finds 10
    /// rock.
    /// </summary>
    public void building1repaired()
    {
        if (!building1Done) 
        {
            if (resCol.treeAmount >= 10 && buildingTree1 < 10)
            {
                buildingTree1 += 10;
                resCol.treeAmount -= 10;
                // Keeps ResourceCollection's on-screen counter in step with the amount just taken.
                resCol.treeText.text = "" + resCol.treeAmount;
            }

            if (resCol.rockAmount >= 10 && buildingRock1 < 10)
            {
                buildingRock1 += 10;
                resCol.rockAmount -= 10;
                resCol.rockText.text = "" + resCol.rockAmount;
            }
            if (resCol.metalAmount >= 10 && buildingMetal1 < 10)
            {
                buildingMetal1 += 10;
                resCol.metalAmount -= 10;
                resCol.metalText.text = "" + resCol.metalAmount;
            }

            // Uses >= rather than == so that totals already raised by buildingRepair before this
            // payment, such as 5 + 10 = 15, still count.
            if (buildingTree1 >= 10 && buildingRock1 >= 10 && buildingMetal1 >= 10)
            {
                building1Done = true;
                building1Sprite.GetComponent<SpriteRenderer>().sprite = building1fixed;
                building1.gameObject.SetActive(false);
                Debug.Log("building1 : " + building1Done.ToString());
                // showPanel1 writes the final totals into the panel texts, and hidePanel1 then
                // deactivates the panel at once.
                showPanel1();
                hidePanel1();
            }
        } 
        
    }
    /// <summary>
    /// Same steps as building1repaired, applied to building 2's totals, sprite, button and panel.
    /// </summary>
    public void building2repaired()
    {
            if (!building2Done)
            {
                if (resCol.treeAmount >= 10 && buildingTree2 < 10)
                {
                    buildingTree2 += 10;
                    resCol.treeAmount -= 10;
                    resCol.treeText.text = "" + resCol.treeAmount;
                }

                if (resCol.rockAmount >= 10 && buildingRock2 < 10)
                {
                    buildingRock2 += 10;
                    resCol.rockAmount -= 10;
                    resCol.rockText.text = "" + resCol.rockAmount;
                }
                if (resCol.metalAmount >= 10 && buildingMetal2 < 10)
                {
                    buildingMetal2 += 10;
                    resCol.metalAmount -= 10;
                    resCol.metalText.text = "" + resCol.metalAmount;
                }

                if (buildingTree2 >= 10 && buildingRock2 >= 10 && buildingMetal2 >= 10)
                {
                    building2Done = true;
                    building2Sprite.GetComponent<SpriteRenderer>().sprite = building2fixed;
                    building2.gameObject.SetActive(false);
                    Debug.Log("building2: " + building2Done.ToString());
                    showPanel2();
                    hidePanel2();
                }
            }
    }
        /// <summary>
        /// Same steps as building1repaired, applied to building 3's totals, sprite, button and
        /// panel.
        /// </summary>
        public void building3repaired()
    {
            if (!building3Done)
            {
                if (resCol.treeAmount >= 10 && buildingTree3 < 10)
                {
                    buildingTree3 += 10;
                    resCol.treeAmount -= 10;
                    resCol.treeText.text = "" + resCol.treeAmount;
                }

                if (resCol.rockAmount >= 10 && buildingRock3 < 10)
                {
                    buildingRock3 += 10;
                    resCol.rockAmount -= 10;
                    resCol.rockText.text = "" + resCol.rockAmount;
                }
                if (resCol.metalAmount >= 10 && buildingMetal3 < 10)
                {
                    buildingMetal3 += 10;
                    resCol.metalAmount -= 10;
                    resCol.metalText.text = "" + resCol.metalAmount;
                }

                if (buildingTree3 >= 10 && buildingRock3 >= 10 && buildingMetal3 >= 10)
                {
                    building3Done = true;
                    building3Sprite.GetComponent<SpriteRenderer>().sprite = building3fixed;
                    building3.gameObject.SetActive(false);
                    Debug.Log("building3: " + building3Done.ToString());
                    showPanel3();
                    hidePanel3();
                }
            }
    }
}
