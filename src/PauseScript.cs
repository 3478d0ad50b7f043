using UnityEngine;

public class PauseScript : MonoBehaviour
{
    public GameObject menuP;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Pause()
    {
        menuP.SetActive(true);
        // At timeScale 0, deltaTime timers and physics stop, but Update still runs, so
        // frame-counted timers such as ExplodeAnimScript keep ticking.
        Time.timeScale = 0f;
    }
    public void Resume()
    {
        menuP.SetActive(false);
        Time.timeScale = 1f;
    }
}
