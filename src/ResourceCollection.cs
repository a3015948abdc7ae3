/*
 * Holds the tree, rock and metal stocks and their counter texts. resourceClick adds one unit per
 * call, and BuildingRepair reads and deducts these public amounts.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResourceCollection : MonoBehaviour
{
    public Button treeBtn;
    public Button rockBtn;
    public Button metalBtn;
    public Text treeText; 
    public Text rockText;
    public Text metalText;

    public int treeAmount = 0;
    public int rockAmount = 0;
    public int metalAmount = 0;

    /// <summary>
    /// 1 is tree, 2 is rock and 3 is metal; any other value changes nothing.
    /// </summary>
    public void resourceClick(int resource)
    {
        if (resource == 1)
        {
            treeAmount++;
            treeText.text = "" + treeAmount;
        }
        if (resource == 2)
        {
            rockAmount++;
            rockText.text = "" + rockAmount;
        }
        if (resource == 3)
        {
            metalAmount++;
            metalText.text = "" + metalAmount;
        }
    }

    void Update()
    {
    }

}
