/*
 * Subclasses the UI Text component, adding only a public string field.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestText : Text
{
    public string mytest;
}
