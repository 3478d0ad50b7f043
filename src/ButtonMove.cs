/*
 * A hold-to-walk button: pointer down and pointer up toggle IsMoving, and while it stays true
 * Update calls walk's moveLeft or moveRight every frame, according to the left and rigth flags.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
public class ButtonMove : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    [SerializeField]
    private float requiredHoldTime;

    public UnityEvent onLongClick;

    [SerializeField]
    private Image fillImage;

    public bool left;
    public bool rigth;
    public bool IsMoving;
    public walk wk;


     void Start()
    {
        // The first walk found in the scene is the one that moves.
        wk = FindObjectOfType<walk>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {

        IsMoving = true;
    }
    public void OnPointerUp(PointerEventData eventData)
    {

        IsMoving = false;
    }

    void Update()
    {
        // With both flags set, both calls run in the same frame.
        if(left && IsMoving)
        {
        wk.moveLeft();
        }
        if(rigth && IsMoving)
        {
        wk.moveRight();
        }
    }
}
