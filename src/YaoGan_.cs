using UnityEngine;

public class YaoGan_ : MonoBehaviour {
    /// <summary>
    /// 视口
    /// </summary>
    public RectTransform rectT_Viewport;
    /// <summary>
    /// 控杆
    /// </summary>
    public RectTransform rectT_Joy;
    /// <summary>
    /// 控杆允许移动的最大半径(视口矩形的宽的一半)
    /// </summary>
    public int r_;

    private void Start()
    {
        // The integer cast truncates, so a width of 101 gives a radius of 50.
        r_ = (int)rectT_Viewport.sizeDelta.x / 2;
    }

    /// <summary>
    /// 前端UGUI中,有相应的Event Trigger组件：Pointer Drag事件(持续)
    /// </summary>
    /// <param name="rect_">当前鼠标移动时所在的处于视口矩形中的矩形</param>
    public void On_Move(RectTransform rect_)
    {
        // The knob stays inside the circle by projecting its offset onto radius r_ while keeping
        // the direction. A zero offset is never rescaled.
        if (rect_.anchoredPosition.magnitude > r_)
        {
            rect_.anchoredPosition = rect_.anchoredPosition.normalized * r_;
        }
    }
}
