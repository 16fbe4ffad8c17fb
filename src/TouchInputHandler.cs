/*
 * Forwards the first touch to an IGameInputControl receiver as begin, move, end or cancel input on
 * the object it lands on. UpdateUserInput runs only when called and returns at once without a
 * receiver; each call converts the touch to world space, stores it in the static
 * LastestTouchPosition even on a miss, and probes that point against colliders in touchInputMask.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Touch input handler.
/// </summary>

public class TouchInputHandler : MonoBehaviour
{

    public LayerMask touchInputMask;
    private List<GameObject> touchList = new List<GameObject>();
    private GameObject[] touchesOld;
    private RaycastHit2D hit;

    public void UpdateUserInput()
    {
        if(inputReceiver == null)
        {
            return;
        }
        if (Input.touchCount > 0)
        {
            // Keeps the previous call's touched objects before the list is rebuilt for this touch.
            touchesOld = new GameObject[touchList.Count];
            touchList.CopyTo(touchesOld);
            touchList.Clear();
            Touch touch = Input.touches[0];
            Vector2 worldPoint = Camera.main.ScreenToWorldPoint(touch.position);
            // A zero direction turns the ray into a point test at the touch position.
            hit = Physics2D.Raycast(worldPoint, Vector2.zero, Mathf.Infinity, touchInputMask);
           LastestTouchPosition = worldPoint;
            if (hit != null && hit.collider != null)
            {
                GameObject touchObj = hit.transform.gameObject;
                touchList.Add(touchObj);
                if (touch.phase == TouchPhase.Began)
                {
                    inputReceiver.UpdateInput(worldPoint, touchObj, GameEnum.InputState.BEGIN);
                    Singleton<GamePlayController>.Instance.isCheckColorGrid = false;
                }
                if (touch.phase == TouchPhase.Ended)
                {
                    inputReceiver.UpdateInput(worldPoint, touchObj, GameEnum.InputState.END);
                }
                // A finger held still is reported as MOVE, the same as a moving one.
                if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
                {
                    inputReceiver.UpdateInput(worldPoint, touchObj, GameEnum.InputState.MOVE);
                }
                if (touch.phase == TouchPhase.Canceled)
                {
                    inputReceiver.UpdateInput(worldPoint, touchObj, GameEnum.InputState.CANCEL);
                }
            }
        }
    }
    public IGameInputControl inputReceiver;
    public static Vector2 LastestTouchPosition; 
    public static Vector2 GetLatestTouchPosition()
    {
        return LastestTouchPosition;
    }
}
