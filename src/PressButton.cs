/*
 * Tracks whether the UI element is held down, from pointer events or OnPress calls, so other
 * scripts can poll pressing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PressButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
		
		

    public bool pressing=false;

    public void OnPointerDown(PointerEventData eventData)
    {
			
			pressing =  true;
		
    }

    public void OnPointerUp(PointerEventData eventData)
    {
			pressing =  false;
		
    }

    public void OnPress(bool isPressed)
    {
	    if (isPressed)
	    {
		    pressing = true;
	    }
	    else
	    {
		    pressing = false;
	    }
    }

    private void Update()
    {
	    
    }

    /// <summary>
    /// Clearing the flag here keeps a press from sticking when the object is disabled before
    /// pointer-up arrives.
    /// </summary>
    private void OnDisable()
    {
	    pressing = false;
    }
    private void OnDestroy()
    {
	    pressing = false;
    }
}
