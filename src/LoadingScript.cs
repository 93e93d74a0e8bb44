/*
 * Grows a UI bar's fill from zero to full over loadingTime seconds, shows the rounded percentage,
 * and destroys its own GameObject once the fill equals 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingScript : MonoBehaviour
{
    public float loadingTime = 0f;
    public Image loadingBar;
    public Text percent;
    // Use this for initialization

    void Start()
    {
        loadingBar.fillAmount = 0.0f;
    }
    void Update()
    {
        if (loadingBar.fillAmount <= 1.0f)
        {
            // Adds deltaTime/loadingTime each frame; with loadingTime 2 the bar fills by 0.5 per
            // second.
            loadingBar.fillAmount += (1 / loadingTime) * Time.deltaTime;
        }
        if (loadingBar.fillAmount == 1.0f)
        {
            Destroy(this.gameObject);
        }
        percent.text = (loadingBar.fillAmount * 100).ToString("f0");

    }

}
