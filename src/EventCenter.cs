/*
 * EventCenter adds no members of its own; all its behavior comes from BaseEvent<EventCenter>.
 */
using UnityEngine;
using UnityEngine.Events;

public class EventCenter : BaseEvent<EventCenter>
{
}
