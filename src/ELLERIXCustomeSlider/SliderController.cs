using UnityEngine;
using UnityEngine.UI;

namespace ELLERIXCustomeSlider
{
    /// <summary>
    /// The zoom slider beside it: 0 is no zoom and 1 is the gun's most zoom, sliderXFactorValue.
    /// </summary>
    public class SliderController : MonoBehaviour
    {
        public delegate void UpdateXFactor(string str);
        public static event UpdateXFactor OnUpdateXFactor;

        [HideInInspector] public float sliderXFactorValue;

        void Awake()
        {
            GetComponent<Slider>().onValueChanged.AddListener(OnSliderMoved);
        }

        void OnSliderMoved(float value)
        {
            if (OnUpdateXFactor != null) OnUpdateXFactor((1f + value * (sliderXFactorValue - 1f)).ToString("0.0") + "x");
        }
    }
}
