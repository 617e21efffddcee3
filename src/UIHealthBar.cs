/*
 * Shows health as "actual/max" text and as a fraction on a slider.
 */
using UnityEngine;

public class UIHealthBar : MonoBehaviour
{
    public UILabel Label;
    public UISlider ProgressBar;
    
    
    public void SetHealth(int actual, int max)
    {
        Label.text = string.Format("{0}/{1}", actual, max);
        this.ProgressBar.sliderValue = (float)((float)actual/max);
    }
}
