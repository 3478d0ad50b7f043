/*
 * The library screen opened from the main menu: each article method puts one of five sprites into
 * ArticleImage and replaces the whole text of ArticleText with a fixed article, and BackToMain
 * returns to MainMenu. The Text and Image are fetched once in Start, so the article methods work
 * only after Start has run. Each call overwrites the previous picture and text, so only one
 * article shows at a time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LibraryScript : MonoBehaviour
{
    
    /// <summary>
    /// Must carry a Text component; Start caches it into articleText.
    /// </summary>
    public GameObject ArticleText;
    /// <summary>
    /// Must carry an Image component; Start caches it into articleImage.
    /// </summary>
    public GameObject ArticleImage;
    private Text articleText;
    private Image articleImage;
    /// <summary>
    /// artImg1 to artImg5 pair in order with TheRuinsArticle, OriginsArticle, WW2Article,
    /// ColonialArticle and FarmingArticle.
    /// </summary>
    public Sprite artImg1;
    public Sprite artImg2;
    public Sprite artImg3;
    public Sprite artImg4;
    public Sprite artImg5;

    void Start()
    {
        // A missing component leaves the cached field null, and every article method then throws
        // NullReferenceException.
        articleText = ArticleText.GetComponent<Text>();
        articleImage = ArticleImage.GetComponent<Image>();
    }

	/// <summary>
	/// Nothing happens per frame; the display changes only when one of the methods below is called.
	/// </summary>
	void Update ()
	{
		
	}

    //This Script is for the library that is accessible at the Main Menu Scene

    public void BackToMain()
    {
        // Loading by name needs a scene called MainMenu in the build list.
        SceneManager.LoadScene("MainMenu");
    }

    /// <summary>
    /// Each article method is public, takes no parameters and returns void, so it can serve as a UI
    /// button's click target.
    /// </summary>
    public void TheRuinsArticle()
    {
        // Picture and text are set in the same call, so once it returns they never show out of
        // step.
        articleImage.sprite = artImg1;
        // Paragraphs are split by blank lines made with \n\n, three newlines set off the closing
        // credit lines, and \" puts quotation marks into the text.
        articleText.text = "The Ruins is what remains of the mansion of Don Mariano Lacson and his family. It is located in Talisay, in the province of Negros Occidental in the Philippines. The manor was built in the early 1900s. It is built in the Italianate architectural style, on a 440-hectare land. Nearby, the \"Simborio\", the chimney used for the property's former sugar mill, still stands tall and proud.\n\nCalled as the 'Taj Mahal of Negros, it is one of the most popular tourist destinations in the province, owing to its amazing preservation and tragic yet inspiring backstory. It is currently open to visitors, and can even be booked for events, like concerts and weddings.\n\nTruthfully speaking, seeing it in mere photographs don't do it justice. Treat yourself and see the beauty of The Ruins, physically and personally. To know more about The Ruins, visit their website at www.theruins.com.ph .\n\n\nPhoto courtesy from Wikipedia\n Reference: \n Doe, J (2018, January 20). Personal interview";
    }

    public void OriginsArticle()
    {
        articleImage.sprite = artImg2;
        // This is the longest article; whether all of it shows depends on the Text's size, font
        // size and overflow settings.
        articleText.text = "The story behind The Ruins began during the Spanish colonial era, and it is a story of love and tragedy.\n\nDon Mariano Ledesma Lacson was a young sugar baron, who lived in a 440-hectare sugar plantation in Talisay. He was hardworking, yet he also wanted to travel around the world.\n\nWhile on a trip in Hong Kong, he met and fell in love with a Portuguese woman from Macau. Her name was Maria Braga. Before long, Mariano met with Maria's father, a prominent ship captain, and asked for his daughter's hand in marriage. Luckily, the father agreed and soon, Mariano Lacson and Maria Braga were married. They lived together in Mariano's plantation home in Talisay. They had 10 children, and they lived happily on the estate.\n\nOne day, Maria, who was pregnant with their 11th child, accidentally slipped in the bathroom, threatening her and herbaby's lives. With her wife in such a terrible and bedridden condition, Mariano called for the doctor to come over instead. However, it took two days for the sent carriage to reach the doctor in nearby Silay. On the fourth day, the day in which the doctor had finally arrived at the property, Maria Braga had died from her wounds, along with her unborn child.\n\nHeartbroken and stricken with grief, Mariano decided that the best way to move on was to build a grand mansion as a memorial to his wife. With his father-in-law's support, Mariano built a majestic manor in his estate. The walls were constructed with cement and mixed with, surprisingly, egg whites. Also molded on the columns were pairs of M's facingtowards one another, symbolizing the couple's initials. On the outside, a beautiful fountain and garden were erected,inspired from English and Japanese gardens. Once the construction was finished, Mariano entrusted it to his children, saying that it will always be their home, as long as they weren't married yet.\n\nAnd so, the mansion that would eventually become The Ruins was made, a place of wonder and beauty, made out of undying love.\n\n\nPhoto courtesy of Travelog Philippines \n Reference: \n Doe, J (2018, January 20). Personal interview \n http://www.choosephilippines.com/go/heritage-sites/2441/love-story-and-ruins/";
    }

    public void WW2Article()
    {
        // The third sprite goes with the third article.
        articleImage.sprite = artImg3;
        articleText.text = "World War II engulfed the Philippines when Imperial Japanese forces attacked and invaded the country, due to its status as a territory of the United States. The Philippines was counted as one of the nations that suffered the most casualties and damages in the war, with over thousands dead on both sides, and billions of dollars worth of destruction. Unfortunately, Don Mariano Lacson's majestic mansion one of those heavily damaged in the war.\n\nJapanese forces arrived on Negros Island at the 20th of May 1942. This resorted to most of the locals fleeing inland. The defending Filipino and American troops saw the Lacson mansion as a possible threat. Given its central and strategic location, it was the ideal place to set up a field headquarters. Fearing that the invading Japanese would see this, the defending forces decided to destroy it rather than it be used by the enemy. So, guerilla fighters, heeding the instructions of the Filipino and American forces, set the mansion on fire. It burned for 3 days straight.\n\nThe Japanese were eventually defeated on 1945, and were pushed out of the Philippines. Don Mariano Lacson's manor, built out of the memory of his beloved wife, was now nothing more than an empty and ruined shell of its former beauty.\n\nIt wasn't until the 21st century when the descendants of the family eventually opened The Ruins to the public, Today, it is one of the most famous tourist destinations in the province, and has even received international recognition, thanks to its perfect preservation, architectural wonder, and its intriguing history.\n\n\nPhoto courtesy of worldwarphotos.info \n Reference: \n Doe, J (2018, January 20). Personal interview \n https://www.travelblog.org/Asia/Philippines/Negros/Bacolod/blog-693064.html";
    }

    public void ColonialArticle()
    {
        articleImage.sprite = artImg4;
        // The fourth sprite goes with the fourth article, which uses the same paragraph and credit
        // layout as the others.
        articleText.text = "The Ruins we know today was built during the Spanish colonial era of the Philippines. In fact, the province of Negros was one of many that was greatly influenced by the colonization.\n\nIt all started when the Spaniards first arrived on the island. They named it \"Negros\", after the black-skinned natives that occupied the land.\n\nIn the 1600s, Miguel Lopez de Legazpi placed Negros Island under the governor of Oton in Panay. Later, in 1734, the island was promoted into a military district, with Ilog serving as the first capital. It changed its capitals twice: to Himamaylan, in 1795, then to Bacolod, in 1849. It was then promoted again, into a politico-military province in 1865.\n\nUnder Spanish control, Negros was subjected to influencing from various Christian religious groups, from the Augustinians, Recollects, Jesuits, Seculars and Dominicans.\n\nBy the late 19th century, an influx of immigrants from other provinces led Negros to a rapid growth of expansion and economy. This was thanks to the rising development of sugar production in the countrysides. Its central location among the islands also made trading with other provinces easy and fast. Truly, Negros Island was once of the most prosperous provinces during the Spanish era.\n\nIt wasn't until the 1890s when allthat changed. First, the island was split into two provinces, Negros Occidental and Negros Oriental. Second was the start of the Philippine Revolution against the Spaniards. In Negros, the local revolution was led by Generals Ancieto Lacson and Juan Arenata, who joined the Katipunero Movement. Eventually, on November 5, 1898, the local troops forced the Spaniards out of the province, and soon, the Philippines was free from over 333 years under Spanish rule.\n\nAll in all, the Spanish colonial era has left a huge mark on Negros island, that without them, the island just wouldn't be as it is today.\n\n\nPhoto courtesy from Wikipedia\nReference:\nwww.negros-occ.gov.ph";
    }

    public void FarmingArticle()
    {
        articleImage.sprite = artImg5;
        // The fifth and last sprite and article; the text again ends with its credit and reference
        // lines after a triple newline.
        articleText.text = "The 440-hectare property where The Ruins was built on was one of many haciendas that dot the fertile landsof Negros. Don Mariano Lacson himself was a prominent and hardworking hacendero. Their primary produce was (and still is today)sugarcane, known locally as \"tubo\", which leads to its processing into sugar. Negros is best known for specializing in muscovado, which is brown sugar.\n\nBelieve it or not, sugar production actually predates the Spanish colonial era. Sugar was introduced by Arab traders from the Celebes region, firstly in the island of Mindanao. The practice soon spread up towards Visayas and Luzon\n\nDue to the fertile land around the island, and the sudden import of immigrants from other provinces, Negros became the primary producer of sugar in the entire country, and life in the province was booming because of it.\n\nThe process of making refined sugar begins in the field. Farm workers, known as sacadas, plant sugarcane crops. They toil by taking care against weeds and pests, and when the time is right, harvest them. All the harvested canes then head on to the mill, where the juice of the sugarcanes are extracted. The juice is then heated in large vats, and later cooled, turning into raw sugar. In fact, just nearby The Ruins stands a tall structure, known as the \"Simborio\", which is the chimney from where the sugar mill once stood. Fortunately, it withstood the test of time, adding just another impressive piece of history to The Ruins' collection.\n\n\nPhoto courtesy of My Negros Island Guide\nReferences:\nwww.travelogphilippines.com\nwww.wikipedia.org";
    }
}
