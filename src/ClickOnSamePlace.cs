/*
 * Holds a click signal plus fixed distance and time limits for clicks.
 */
using strange.extensions.signal.impl;
using UnityEngine;

public class ClickOnSamePlace
{
    private const float MAX_LENGTH = 5;
    private const float MAX_TIME = 0.2f;

    public Signal SIGNAL_CLICK = new Signal();

    public ClickOnSamePlace()
    {
    }
}
