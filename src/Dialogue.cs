/*
 * Types cutscene lines letter by letter into a Text and waits for a click after each one. Update
 * starts StartDialogue for the range of DialogueStrings tied to CutscenesScript.sceneNum, and that
 * coroutine starts DisplayString for each line; the two hand off through isStringBeingRevealed.
 * Each finished line adds one to clicks, which CutscenesScript reads to change pictures.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

[RequireComponent(typeof(Text))]
public class Dialogue : MonoBehaviour
{

    private Text textComponent;

    /// <summary>
    /// The ranges reach index 20, so at least 21 entries are needed.
    /// </summary>
    public string[] DialogueStrings;

    private bool isStringBeingRevealed = false;

    /// <summary>
    /// Stops Update from starting a second StartDialogue while one is running.
    /// </summary>
    private bool isDialoguePlaying = false;

    private bool isEndDialogue = false;

    public float secsBetweenChars = 0.15f;

    public GameObject SceneImage;

    private CutscenesScript cutscenes;

    /// <summary>
    /// Starts at 1, so after all 21 lines it reads 22.
    /// </summary>
    public int clicks = 1;

	void Start ()
	{
		textComponent = GetComponent<Text>();
        textComponent.text = " ";

        cutscenes = SceneImage.GetComponent<CutscenesScript>();
	}

    void Update()
    {
        if (!isDialoguePlaying)
        {
            isDialoguePlaying = true;
            // Ranges include the start and exclude the end: scene 3 plays indices 5 to 9.
            if(cutscenes.sceneNum == 1){
                StartCoroutine(StartDialogue(0, 2));
            }
            if(cutscenes.sceneNum == 2){
                StartCoroutine(StartDialogue(2, 5));
            }
            if(cutscenes.sceneNum == 3){
                StartCoroutine(StartDialogue(5, 10));
            }
            if(cutscenes.sceneNum == 4){
                StartCoroutine(StartDialogue(10, 13));
            }
            if(cutscenes.sceneNum == 5){
                StartCoroutine(StartDialogue(13, 16));
            }
            if(cutscenes.sceneNum == 6){
                StartCoroutine(StartDialogue(16, 19));
            }
            if(cutscenes.sceneNum == 7){
                StartCoroutine(StartDialogue(19, 21));
            }
        }
    }

    IEnumerator StartDialogue(int dialogueIndex, int dialogueLength)
    {

        // The second condition keeps the loop running until the last line has been clicked away,
        // not only until it has started.
        while (dialogueIndex < dialogueLength || isStringBeingRevealed)
        {

            if (!isStringBeingRevealed)
            {
                isStringBeingRevealed = true;
                StartCoroutine(DisplayString(DialogueStrings[dialogueIndex++]));

                if (dialogueIndex <= dialogueLength)
                    isEndDialogue = true;
            }
            yield return 0;
        }

        // The click that ended the last line came in an earlier frame, and GetMouseButtonDown is
        // true only in the frame of the press, so one more click is needed here.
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

        // Clicks made while letters are still appearing are not counted; only a click after the
        // full line counts.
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
