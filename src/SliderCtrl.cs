using UnityEngine;
using UnityEngine.UI;

public class SliderCtrl : MonoBehaviour
{
    /// <summary>
    /// 经验
    /// </summary>
     [HideInInspector]
    public Slider expSlider;

    /// <summary>
    /// 改变血条
    /// </summary>
     [HideInInspector]
     public bool isChangeExp_Normal = false;
     [HideInInspector]
     public bool isChangeExp_Plus = false;
     [HideInInspector]
     public bool isChangeExp_Minus = false;

     [HideInInspector]
     public float targetValue_Normal;
     [HideInInspector]
     public float targetValue_Plus;
     [HideInInspector]
     public float targetValue_Minus;
	
     void Awake()
    {
        expSlider = transform.Find("Slider").GetComponent<Slider>();
    }

	// Update is called once per frame
     void Update()
    {
        if (isChangeExp_Normal)
        {
			// MoveTowards steps at most 0.5 per second, so a full 0 to 1 bar takes about two
			// seconds regardless of frame rate.
			expSlider.value = Mathf.MoveTowards(expSlider.value, targetValue_Normal, 0.5f * Time.deltaTime);
			// Reaching the target ends the tween; MoveTowards lands on it exactly, from below or,
			// when exp was lost, from above.
			if(expSlider.value == targetValue_Normal)
			{
				isChangeExp_Normal = false;
			}
        }
        if (isChangeExp_Plus)
		{
			expSlider.value = Mathf.MoveTowards(expSlider.value, targetValue_Plus, 0.5f * Time.deltaTime);
			// Level-up wrap: after filling to targetValue_Plus the bar resets to empty and the
			// normal tween takes over, so targetValue_Normal must already hold the new level's
			// value.
			if(expSlider.value >= targetValue_Plus)
			{
				expSlider.value = 0;
				isChangeExp_Plus = false;
				isChangeExp_Normal = true;
			}
		}
		if (isChangeExp_Minus)
		{
			expSlider.value = Mathf.MoveTowards(expSlider.value, targetValue_Minus, 0.5f * Time.deltaTime);
			if(expSlider.value <= targetValue_Minus)
			{
				// Level-down wrap: after draining to targetValue_Minus the bar refills to full,
				// then the normal tween runs down to targetValue_Normal.
				expSlider.value = 1;
				isChangeExp_Minus = false;
				isChangeExp_Normal = true;
			}
		}
	}
}
