/*
 * Handles the player vehicle's paint and crashes. Start finds the PlayerVehicle on the same object
 * and applies the chosen colour texture. Hitting an object tagged OBSTACLE stops the vehicle and
 * plays the crash sound and effect. On the first such hit it also schedules the defeat state one
 * second later.
 */
using System.Collections;
using ICode.Systems.Timer;
using UnityEngine;
using UnityEngine.UI;
public class Vehicle : MonoBehaviour
{
    private const float INSTANT_LOSE_SPEED_THREASHOLD = 150f;
    private const float MAX_HEALTH = 3f;
    private const float DAMAGE_PER_HIT = 1f;
    private float speed;
    public GameObject cameraTarget;
    public Transform cameraTransform1;
    public Transform cameraTransform2;
    public Transform cameraTransform3;
    public Renderer chasisRenderer;
    public Texture materialSet_1;
    public Texture materialSet_2;
    public Texture materialSet_3;
    public Texture materialSet_4;
    public AudioClip crashSound;
    private PlayerVehicle playerVehicle;
    float currentHealth = MAX_HEALTH;
    private bool crashed;
  
    void Start()
    {
        currentHealth = MAX_HEALTH;
        playerVehicle = GetComponent<PlayerVehicle>();

        UpdateChasisColor();
    }

    void UpdateChasisColor()
    {
        int curColor = Singleton<GameManager>.Instance.GetVehicleCurrentColor();
        // The renderer needs at least two materials, since index 1 is read here.
        Material chasisMaterial = chasisRenderer.materials[0];
        Material bucketMaterial = chasisRenderer.materials[1];

        // Colour indices 0 to 3 select the four texture sets; any other value keeps the current
        // texture.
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
            chasisMaterial.mainTexture = materialSet_4;
        }
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "OBSTACLE")
        {

            // These steps repeat on every obstacle contact, even after the crash has been
            // recorded.
            playerVehicle.FullStop();
            SoundManager.Instance.StopLoopedSound();
            SoundManager.Instance.PlaySound("sfx_crash", this.gameObject);
            // The effect spawns 2.5 units below the first contact point and is not attached to the
            // vehicle.
            EffectManager.PlayUnparentedEffect(Singleton<GameManager>.Instance.prefabs.fxCrash, other.contacts[0].point + new Vector3(0, -2.5f, 0));

            if (!crashed)
            {
                crashed = true;
                StartCoroutine(CrashCoroutine());
            }
        }

    }

    IEnumerator CrashCoroutine()
    {
        yield return new WaitForSeconds(1f);
        Singleton<GameManager>.Instance.stateManager.PushState(Singleton<GameManager>.Instance.gameStates.defeat);
        SoundManager.Instance.StopLoopedSound();
    }

}
