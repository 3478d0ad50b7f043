using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Three cutscene pictures advance on MiddleDialogue click counts 4, 6 and 8, then the present-day
/// scene loads.
/// </summary>
public class MidCutscenes : MonoBehaviour
{

    private Image img;

    public Sprite scene2;
    public Sprite scene3;

    public int sceneNum;

    public GameObject SceneText;

    private MiddleDialogue dialogue;
    
    // Start is called before the first frame update
    void Start()
    {
        img = GetComponent<Image>();
        sceneNum = 1;
        dialogue = SceneText.GetComponent<MiddleDialogue>();
    }

    // Update is called once per frame
    void Update()
    {
        // Thresholds equal the end indices 3, 5 and 7 used by MiddleDialogue plus the starting
        // value of 1, so each fires on the extra click after a range's last line.
        if(dialogue.clicks == 4 && sceneNum == 1 && Input.GetMouseButtonDown(0))
        {
            img.sprite = scene2;
            sceneNum = 2;
        }
        else if(dialogue.clicks == 6 && sceneNum == 2 && Input.GetMouseButtonDown(0))
        {
            img.sprite = scene3;
            sceneNum = 3;
        }
        else if(dialogue.clicks == 8 && sceneNum == 3 && Input.GetMouseButtonDown(0))
        {
            SceneManager.LoadScene("PresentScene");
        }
    }

    public void Skip()//This is on the skip button of the cutscenes 
    {
        SceneManager.LoadScene("PresentScene");
    }

}
