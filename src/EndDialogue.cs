/*
 * Types the ending lines letter by letter into a Text, with one click per line. Update starts
 * StartDialogue for the range that belongs to EndCutscenes.sceneNum, and StartDialogue hands each
 * line to DisplayString, waiting on isStringBeingRevealed between lines. Each line that is clicked
 * through raises clicks, which EndCutscenes compares with 3 and 6.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

[RequireComponent(typeof(Text))]
public class EndDialogue : MonoBehaviour
{

    private Text textComponent;

    /// <summary>
    /// Indices 0 to 4 are read, so five or more entries are needed.
    /// </summary>
    public string[] DialogueStrings;

    private bool isStringBeingRevealed = false;

    private bool isDialoguePlaying = false;

    private bool isEndDialogue = false;

    /// <summary>
    /// A 12-letter line appears over 11 × 0.15 = 1.65 seconds, because no wait follows the last
    /// letter.
    /// </summary>
    public float secsBetweenChars = 0.15f;

    public GameObject SceneImage;

    private EndCutscenes cutscenes;

    public int clicks = 1;

	void Start ()
	{
		textComponent = GetComponent<Text>();
        textComponent.text = " ";

        cutscenes = SceneImage.GetComponent<EndCutscenes>();
	}

    void Update()
    {
        if (!isDialoguePlaying)
        {
            isDialoguePlaying = true;
            if(cutscenes.sceneNum == 1){
                // Scene 1 plays indices 0 and 1, and scene 2 plays 2, 3 and 4.
                StartCoroutine(StartDialogue(0, 2));
            }
            if(cutscenes.sceneNum == 2){
                StartCoroutine(StartDialogue(2, 5));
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
                // The post-increment shows the current index and moves on to the next one.
                StartCoroutine(DisplayString(DialogueStrings[dialogueIndex++]));

                if (dialogueIndex <= dialogueLength)
                    isEndDialogue = true;
            }
            yield return 0;
        }

        // A new click is needed here, because the one that ended the last line fell in an earlier
        // frame.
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
        isStringBeingRevealed = false;
        textComponent.text = " ";
        
    }


}
