/*
 * Holds a single float, Feed_degree, and has no behaviour.
 */
using UnityEngine;

public class PlayerOne
{
    public float Feed_degree;
}
