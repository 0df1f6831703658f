/*
 * Holds a prefix string and a suffix string, with no behaviour.
 */
using UnityEngine;

public class RandomName 
{
    public string prefix;
    public string suffix;
}
