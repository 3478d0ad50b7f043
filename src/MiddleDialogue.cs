/*
 * Types the middle cutscene's lines one letter at a time and needs a click after each one. When no
 * range is playing, Update picks one by MidCutscenes.sceneNum, and StartDialogue feeds lines to
 * DisplayString; isStringBeingRevealed tells it when the current line has been clicked away.
 * clicks rises once per line, and MidCutscenes checks it against 4, 6 and 8.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

[RequireComponent(typeof(Text))]
public class MiddleDialogue : MonoBehaviour
{

    private Text textComponent;

    /// <summary>
    /// At least seven entries are needed, because the last range ends at index 6.
    /// </summary>
    public string[] DialogueStrings;

    private bool isStringBeingRevealed = false;

    /// <summary>
    /// Set before the coroutine starts and cleared only at its end, so only one range plays at a
    /// time.
    /// </summary>
    private bool isDialoguePlaying = false;

    private bool isEndDialogue = false;

    public float secsBetweenChars = 0.15f;

    public GameObject SceneImage;

    private MidCutscenes cutscenes;

    public int clicks = 1;

	void Start ()
	{
		textComponent = GetComponent<Text>();
        textComponent.text = " ";

        cutscenes = SceneImage.GetComponent<MidCutscenes>();
	}

    void Update()
    {
        if (!isDialoguePlaying)
        {
            isDialoguePlaying = true;
            // Scene 1 gets three lines (0 to 2), then scene 2 gets 3 and 4, and scene 3 gets 5 and
            // 6.
            if(cutscenes.sceneNum == 1){
                StartCoroutine(StartDialogue(0, 3));
            }
            if(cutscenes.sceneNum == 2){
                StartCoroutine(StartDialogue(3, 5));
            }
            if(cutscenes.sceneNum == 3){
                StartCoroutine(StartDialogue(5, 7));
            }
        }
    }

    IEnumerator StartDialogue(int dialogueIndex, int dialogueLength)
    {

        while (dialogueIndex < dialogueLength || isStringBeingRevealed)
        {

            if (!isStringBeingRevealed)
            {
                isStringBeingRevealed = true;
                // Starting DisplayString runs it up to its first yield within this frame, so the
                // first letter shows right away.
                StartCoroutine(DisplayString(DialogueStrings[dialogueIndex++]));

                if (dialogueIndex <= dialogueLength)
                    isEndDialogue = true;
            }
            yield return 0;
        }

        while (true)
        {
            if (Input.GetMouseButtonDown(0))
                break;
            yield return 0;
        }
        isEndDialogue = false;
        isDialoguePlaying = false;
    }

    IEnumerator DisplayString(string stringToDisplay)
    {
        int stringLength = stringToDisplay.Length;
        int currentCharIndex = 0;

        // Lines therefore appear with a leading space before the first letter.
        textComponent.text = " ";

        while (currentCharIndex < stringLength)
        {
            textComponent.text += stringToDisplay[currentCharIndex];
            currentCharIndex++;

            if (currentCharIndex < stringLength)
            {
                yield return new WaitForSeconds(secsBetweenChars);
            }
            else
            {
                break;
            }
        }

        while (true)
        {
            if (Input.GetMouseButtonDown(0))
            {
                clicks ++;
                break;
            }
            yield return 0;
        }
        // Frees StartDialogue, which starts the next line when it resumes in the next frame.
        isStringBeingRevealed = false;
        textComponent.text = " ";
        
    }


}
