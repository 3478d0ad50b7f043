using UnityEngine;

public class thirdTestScript : MonoBehaviour
{
    public float _Speed;
    public GameScriptManager GSM;
    Vector3 _target;
    public GameObject Target;
    // Start is called before the first frame update
    void Start()
    {
        GSM = FindObjectOfType<GameScriptManager>();
    }

    // Update is called once per frame
    void Update()
    {
       
        if (Input.GetMouseButtonDown(0))
        {
            _target = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Keeps the object's own z so the target lies in its plane.
            _target.z = transform.position.z;
        }
    }
}
