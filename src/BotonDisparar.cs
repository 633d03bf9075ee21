/*
 * Keeps a public flag that the pressed callback sets to true and the notpressed callback sets back
 * to false.
 */
using UnityEngine;
using UnityEngine.EventSystems; 

public class BotonDisparar : MonoBehaviour
{
    public bool button_control = false; 

    public void pressed(BaseEventData eventData)
        {
            button_control = true;
            
        }
        public void notpressed(BaseEventData eventData)
        {
            button_control = false;
        }
}
