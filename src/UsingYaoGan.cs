/*
 * Moves this object each frame by rectT_Joy's anchored position, scaled to one fifth per second.
 */
using UnityEngine;

public class UsingYaoGan : MonoBehaviour {
    [SerializeField]
    RectTransform rectPlayer;

    [SerializeField]
    YaoGan_ yaoGan_C;

    private void Update()
    {
        transform.Translate(yaoGan_C.rectT_Joy.anchoredPosition.x / 5 * Time.deltaTime, yaoGan_C.rectT_Joy.anchoredPosition.y / 5 * Time.deltaTime, 0);
    }
}
