/*
 * Groups three sprites, pot, background and icon; Title references one as title_Spr.
 */
using UnityEngine;

public class TitleSpr
{
    public Sprite pot;
    public Sprite background;
    public Sprite icon;
}
