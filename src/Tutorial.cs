/*
 * Runs a tutorial screen that shows one of five help articles in a shared text panel and image.
 * Start caches the Text and Image components once. Each article method then overwrites both, so
 * those methods depend on Start having run first. BackToMain leaves the screen by loading the
 * MainMenu scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour
{
    /// <summary>
    /// Must carry a Text component, which Start reads once.
    /// </summary>
    public GameObject ArticleText;
    public GameObject ArticleImage;

    /// <summary>
    /// Null until Start runs, so calling an article method earlier would throw.
    /// </summary>
    private Text articleText;
    private Image articleImage;

    /// <summary>
    /// Each sprite belongs to one article: 1 for moving and shooting, 2 for defenses, 3 for
    /// resources, 4 for enemies and 5 for objectives.
    /// </summary>
    public Sprite artImg1;
    public Sprite artImg2;
    public Sprite artImg3;
    public Sprite artImg4;
    public Sprite artImg5;

    // Start is called before the first frame update
    void Start()
    {
        articleText = ArticleText.GetComponent<Text>();
        articleImage = ArticleImage.GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void BackToMain()
    {
        // The scene is loaded by name, so a scene called MainMenu must be in the build.
        UnityEngine.SceneManagement.SceneManager.LoadScene("MainMenu");
    }

    public void MoveShootArticle()
    {
        // The image and text are replaced together, so no part of the previous article stays on
        // screen.
        articleImage.sprite = artImg1;
        articleText.text = "Hold left and right arrow keys to MOVE \nHold up and down arrow keys to AIM" +
            "\nPress crosshairs to SHOOT\nPress dodge button to DODGE";
    }

    public void BuildDefensesArticle()
    {
        articleImage.sprite = artImg2;
        articleText.text = "You can build defenses to help you.\n\nPlace towers by clicking on their " +
            "respective button and clicking on a DARK BROWN SIGNAGE.\n\nMACHINE GUNS are effective against " +
            "ENEMY INFANTRY\nCANNONS are effective against ENEMY TANKS\nANTI-AIR GUNS are effective against " +
            "ENEMY PLANES\nWALLS block enemies\n\nTake note: Defenses can still be destroyed, and cost money, " +
            "depending on their strength.";
    }

    public void ResourceManageArticle()
    {
        articleImage.sprite = artImg3;
        articleText.text = "You must manage your RESOURCES, to help build and upgrade DEFENSES.\n\nRESOURCES are produced in " +
            "a certain amount time.\n\n" + "To increase speed of producing RESOURCES, build more MILLS\n\n\nTo build MILLS, " +
            "tap on the MILL button and tap on a LIGHT BROWN SIGNAGE.";
    }

    public void EnemiesArticle()
    {
        articleImage.sprite = artImg4;
        articleText.text = "ENEMIES are dangerous. They will attack you and occupy the RUINS.\n\nINFANTRY attack and shoot. They have low " +
            "health and moderate speed, but they dodge easily.They first appear at EASY difficulty.\n\n" + "TANKS are slow but powerful. " +
            "They have moderate health and do moderate damege. They appear at MEDIUM difficulty.\n\nPLANES are hard to bring down. " +
            "They can only be brought down by ANTI-AIR GUNS. They appear at HARD difficulty.";
    }

    public void ObjectivesArticle()
    {
        articleImage.sprite = artImg5;
        articleText.text = "Your GOAL is to defend THE RUINS from enemy occupation. The RUINS loses health is an ENEMYreaches its DOOR " +
            "and occupies it.\n\nThe game is over if the PLAYER DIES, or if THE RUINS is destroyed in BOTH LEVELS.";
    }
}
