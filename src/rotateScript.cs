/*
 * Toggle that flips this sprite and the firing side of a ShootScript on each mouse release.
 */
using UnityEngine;

public class rotateScript : MonoBehaviour
{
    public bool swT = true;
    private Transform tr;
    private ShootScript SS;
 

    // Start is called before the first frame update
    void Start()
    {
        tr = GetComponent<Transform>();
        // FindObjectOfType returns whichever ShootScript it finds first, not necessarily one on
        // this object.
        SS = FindObjectOfType<ShootScript>();
       
    }

    // Update is called once per frame
    void Update()
    {
        // Scale is rewritten every frame from swT, so other changes to it do not last.
        if(swT == false)
        {
            tr.localScale = new Vector3(-1f, 1f, 1f);
            Debug.Log("rotate1u");
        }
        if(swT == true)
        {
            tr.localScale = new Vector3(1f, 1f, 1f);
            Debug.Log("rotate1u");
        }

    }
    void OnMouseUp()
    {
        Debug.Log("rotate");
        if(swT == false)
        {
            swT = true;
            SS.rot = true;
            Debug.Log("rotate1");
        }
        else if(swT == true)
        {
            swT = false;
            SS.rot = false;
            Debug.Log("rotate1");
        }
        
    }

}
