/*
 * Shows the cutscene pictures on an Image and moves one picture ahead on a click when Dialogue's
 * click count and sceneNum match a listed pair. Dialogue reads sceneNum whenever it starts a new
 * batch of lines, so a picture change also picks the next batch. After scene 7, or at once through
 * Skip, MainMenu loads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CutscenesScript : MonoBehaviour
{

    private Image img;

    public Sprite scene2;
    public Sprite scene3;
    public Sprite scene4;
    public Sprite scene5;
    public Sprite scene6;
    public Sprite scene7;

    /// <summary>
    /// Runs from 1 to 7, and each branch below needs the current value, so no step can fire twice
    /// or out of order.
    /// </summary>
    public int sceneNum;

    public GameObject SceneText;

    private Dialogue dialogue;
    
    // Start is called before the first frame update
    void Start()
    {
        img = GetComponent<Image>();
        sceneNum = 1;
        dialogue = SceneText.GetComponent<Dialogue>();
    }

    // Update is called once per frame
    void Update()
    {
        if(dialogue.clicks == 1 && sceneNum == 1 && Input.GetMouseButtonDown(0))
        {
            img.sprite = scene2;
            sceneNum = 2;
        }
        else if(dialogue.clicks == 4 && sceneNum == 2 && Input.GetMouseButtonDown(0))
        {
            img.sprite = scene3;
            sceneNum = 3;
        }
        else if(dialogue.clicks == 9 && sceneNum == 3 && Input.GetMouseButtonDown(0))
        {
            img.sprite = scene4;
            sceneNum = 4;
        }
        else if(dialogue.clicks == 12 && sceneNum == 4 && Input.GetMouseButtonDown(0))
        {
            img.sprite = scene5;
            sceneNum = 5;
        }
        else if(dialogue.clicks == 15 && sceneNum == 5 && Input.GetMouseButtonDown(0))
        {
            img.sprite = scene6;
            sceneNum = 6;
        }
        else if(dialogue.clicks == 18 && sceneNum == 6 && Input.GetMouseButtonDown(0))
        {
            img.sprite = scene7;
            sceneNum = 7;
        }
        else if(dialogue.clicks == 22 && sceneNum == 7 && Input.GetMouseButtonDown(0))
        {
            // The click after the 21st line, the last of scene 7.
            SceneManager.LoadScene("MainMenu");
        }
    }

    public void Skip()//This is on the skip button of the cutscenes 
    {
        // Loading a new scene unloads this one, and the Dialogue coroutines end with it.
        SceneManager.LoadScene("MainMenu");
    }

}
