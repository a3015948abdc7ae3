/*
 * Lets pointer enter and exit events reach the base EventTrigger handling and the log only while
 * the Button on the same GameObject is interactable.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;

public class EventTriggerOverride : EventTrigger
{
    public Button button
    {
        get
        {
            // When nothing is assigned, the Button is looked up on first access and then cached.
            if (_button == null)
            {
                _button = Get();
            }
            return _button;
        }
    }

    public Button _button = null;

    Button Get()
    {
        return GetComponent<Button>();
    }

    public override void OnPointerEnter(PointerEventData eventData)
    {
        if (!button.interactable) return;
        base.OnPointerEnter(eventData);

        Debug.Log("On Enter");
    }

    public override void OnPointerExit(PointerEventData eventData)
    {
        if (!button.interactable) return;
        base.OnPointerExit(eventData);

        Debug.Log("On Exit");
    }
}
