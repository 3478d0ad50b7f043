using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Swaps the cutscene picture when the linked dialogue's click count reaches a threshold, then
/// loads the defeat scene.
/// </summary>
public class EndCutscenes : MonoBehaviour
{

    private Image img;

    public Sprite scene2;

    public int sceneNum;

    public GameObject SceneText;
    private EndDialogue dialogue;
    
    // Start is called before the first frame update
    void Start()
    {
        img = GetComponent<Image>();
        sceneNum = 1;
        dialogue = SceneText.GetComponent<EndDialogue>();
    }

    // Update is called once per frame
    void Update()
    {
        // clicks starts at 1 and rises once per finished line, so 3 means lines 0 and 1, the
        // scene-1 range, have been clicked through.
        if(dialogue.clicks == 3 && sceneNum == 1 && Input.GetMouseButtonDown(0))
        {
            img.sprite = scene2;
            sceneNum = 2;
        }
        else if(dialogue.clicks == 6 && sceneNum == 2 && Input.GetMouseButtonDown(0))
        {
            // At 6 clicks the lines 2 to 4 are done, matching the scene-2 range that EndDialogue
            // plays.
            SceneManager.LoadScene("Defeated");
        }
    }

}
