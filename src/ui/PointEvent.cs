/*
 * Parameterless UnityEvent type that PointHandle raises for its pointer callbacks.
 */
using UnityEngine;
using UnityEngine.Events;

namespace ui
{
    public class PointEvent : UnityEvent
    {
        
    }
}
