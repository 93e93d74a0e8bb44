/*
 * Spins a preview vehicle about the world up axis and textures its chassis from the colour index
 * stored in GameManager.
 */
using UnityEngine;

public class RotatingTractor : MonoBehaviour {

    public Renderer chasisRenderer;
    public Texture materialSet_1;
    public Texture materialSet_2;
    public Texture materialSet_3;
    float ROT_SPEED = 1f;

    void Start()
    {
        UpdateChasisColor();
    }
	
	// Update is called once per frame
	void Update () {

        // Scaling by Time.deltaTime keeps the spin rate independent of the frame rate.
        transform.RotateAround(Vector3.up, Time.deltaTime * ROT_SPEED);
	}

    public void UpdateChasisColor()
    {
        // Indices 0 to 2 map to the three texture sets. Index 3 or any other value leaves the
        // current texture in place.
        int curColor = Singleton<GameManager>.Instance.GetVehicleCurrentColor();
        Material chasisMaterial = chasisRenderer.materials[0];

        if (curColor == 0)
        {
            chasisMaterial.mainTexture = materialSet_1;
        }
        else if (curColor == 1)
        {
            chasisMaterial.mainTexture = materialSet_2;
        }
        else if (curColor == 2)
        {
            chasisMaterial.mainTexture = materialSet_3;
        }
        else if (curColor == 3)
        {
        }

    }
}
