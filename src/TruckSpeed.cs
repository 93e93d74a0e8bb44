using UnityEngine;
using UnityEngine.UI;

public class TruckSpeed : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Rereads every frame so saved changes show; a missing key shows 0.
        this.gameObject.GetComponent<Text>().text = string.Empty + PlayerPrefs.GetInt("playerSpeed");
    }
}
