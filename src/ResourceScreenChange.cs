/*
 * Switches between a base view and three timed resource screens by toggling canvases, timer texts,
 * the building and character objects, and the background sprite. changeCanvas sets which screen is
 * open. Update counts one shared timer down while a screen's flag is set, and returns to the base
 * view when the timer reaches zero. Opening a screen does not reset the timer; only the return to
 * the base view does, so each visit starts from the 10 set there or at load.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResourceScreenChange : MonoBehaviour
{
    public Canvas baseCanvas;
    public Canvas treeCanvas;
    public Canvas rockCanvas;
    public Canvas metalCanvas;

    public Sprite rockBackground;
    public Sprite treeBackground;
    public Sprite metalBackground;

    public Sprite basebackground;
    public GameObject background;

    public GameObject building1;
    public GameObject building2;
    public GameObject building3;
    public GameObject character;

    public Text timerText1;
    public Text timerText2;
    public Text timerText3;
    public bool treeOpen = false;
    public bool rockOpen = false;
    public bool metalOpen = false;

    /// <summary>
    /// Counted down by Time.deltaTime in Update, so it follows real seconds whatever the frame
    /// rate.
    /// </summary>
    float timer = 10;


    /// <summary>
    /// 0 shows the base scene, and 1, 2 and 3 open the wood, stone and metal screens. Other values
    /// do nothing. The open flags set here are cleared, and the timer reset, when 0 shows the base
    /// scene: from a button, or from Update once the timer runs out.
    /// </summary>
    public void changeCanvas(int i)
    {
        Debug.Log("Nappia painettiin");
        

        if (i == 0)
        {
            // Restores the base view: all three resource canvases and timer texts are hidden, and
            // the buildings and character are shown.
            background.GetComponent<SpriteRenderer>().sprite = basebackground;
            baseCanvas.gameObject.SetActive(true);
            timerText1.gameObject.SetActive(false);
            timerText2.gameObject.SetActive(false);
            timerText3.gameObject.SetActive(false);
            rockCanvas.gameObject.SetActive(false);
            treeCanvas.gameObject.SetActive(false);
            metalCanvas.gameObject.SetActive(false);
            Debug.Log(timerText2.IsActive().ToString() + " timer2");
            building1.gameObject.SetActive(true);
            building2.gameObject.SetActive(true);
            building3.gameObject.SetActive(true);
            character.gameObject.SetActive(true);
            treeOpen = false;
            rockOpen = false;
            metalOpen = false;
            timer = 10;
        }

        else if (i == 1)
        {
            // Setting the flag starts the countdown in Update from the next frame.
            treeOpen = true;
            background.GetComponent<SpriteRenderer>().sprite = treeBackground;
            baseCanvas.gameObject.SetActive(false);
            treeCanvas.gameObject.SetActive(true);
            timerText1.gameObject.SetActive(true);
            rockCanvas.gameObject.SetActive(false);
            metalCanvas.gameObject.SetActive(false);
            building1.gameObject.SetActive(false);
            building2.gameObject.SetActive(false);
            building3.gameObject.SetActive(false);
            character.gameObject.SetActive(false);
        }

        else if (i == 2)
        {
            rockOpen = true;
            baseCanvas.gameObject.SetActive(false);
            treeCanvas.gameObject.SetActive(false);
            rockCanvas.gameObject.SetActive(true);
            timerText2.gameObject.SetActive(true);
            background.GetComponent<SpriteRenderer>().sprite = rockBackground;
            metalCanvas.gameObject.SetActive(false);
            building1.gameObject.SetActive(false);
            building2.gameObject.SetActive(false);
            character.gameObject.SetActive(false);
            building3.gameObject.SetActive(false);
            Debug.Log(timerText2.IsActive().ToString() + " timer2");
        }
        else if (i == 3)
        {
            metalOpen = true;
            background.GetComponent<SpriteRenderer>().sprite = metalBackground;
            baseCanvas.gameObject.SetActive(false);
            treeCanvas.gameObject.SetActive(false);
            rockCanvas.gameObject.SetActive(false);
            metalCanvas.gameObject.SetActive(true);
            timerText3.gameObject.SetActive(true);
            building1.gameObject.SetActive(false);
            building2.gameObject.SetActive(false);
            character.gameObject.SetActive(false);
            building3.gameObject.SetActive(false);
        }
    }
    void Update()
    {
        // Each open screen subtracts the frame's time from the same timer and shows it rounded to
        // whole seconds. For example, 3.4 seconds left displays 3, and below 0.5 the display reads
        // 0 while the screen is still open.
        if (rockOpen)
        {
            timer -= Time.deltaTime;
            timerText2.text = Mathf.Round(timer) + "";
            // Once time runs out, changeCanvas(0) returns to the base view, which also clears the
            // flag and resets the timer to 10.
            if (timer <= 0)
            {
                changeCanvas(0);
                rockOpen = false;
                timer = 10;
            }
        }

        // The same countdown, shown on the tree screen's timer text.
        if (treeOpen)
        {
            timer -= Time.deltaTime;
            timerText1.text = Mathf.Round(timer) + "";
            if (timer <= 0)
            {
                changeCanvas(0);
                treeOpen = false;
                timer = 10;
            }
        }

        // The same countdown, shown on the metal screen's timer text.
        if (metalOpen)
        {
            timer -= Time.deltaTime;
            timerText3.text = Mathf.Round(timer) + "";
            if (timer <= 0)
            {
                changeCanvas(0);
                metalOpen = false;
                timer = 10;
            }
        }

    }
}
