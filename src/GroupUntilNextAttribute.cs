/*
 * Field attribute that stores one group name given at construction and adds no behavior.
 */
using System;

[AttributeUsage(AttributeTargets.Field)]
public class GroupUntilNextAttribute : Attribute
{
    public string GroupName;

    public GroupUntilNextAttribute(string groupName)
    {
        this.GroupName = groupName;
    }
}
